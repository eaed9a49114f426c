using System.Threading.Tasks;
using IxsaRio.Basic;
using IxsaRio.Model.Models.Buyer;
using IxsaRio.Net.Model;

namespace IxsaRio.Net.Service
{
    /// <summary>
    /// 京喜（NetworkConfig.JingXiServer）
    /// </summary>
    public class JingXiService
    {
        private readonly ShotOrderAccount _account;

        public JingXiService(ShotOrderAccount account)
        {
            _account = account;
        }

        public Task<JingXiLogisticsModel> GetLogisticByOrderIdAsync(string orderSn)
        {
            return PlatformRequest.GetLogisticsAsync<JingXiLogisticsModel>(NetworkConfig.JingXiServer, _account, orderSn);
        }
    }
}
