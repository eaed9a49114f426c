using System.Threading.Tasks;
using IxsaRio.Basic;
using IxsaRio.Model.Models.Buyer;

namespace IxsaRio.Net.Service
{
    /// <summary>
    /// 1688（NetworkConfig.AlibabaServer）
    /// </summary>
    public class AlibabaService
    {
        private readonly ShotOrderAccount _account;

        public AlibabaService(ShotOrderAccount account)
        {
            _account = account;
        }

        /// <summary>
        /// 订单物流：平台应答的原文
        /// </summary>
        public async Task<string> GetLogisticByOrderIdAsync(string orderSn)
        {
            var response = await PlatformRequest.GetAsync(NetworkConfig.AlibabaServer, "logistics", _account, orderSn);
            return response.Content;
        }
    }
}
