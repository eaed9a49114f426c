using System.Threading.Tasks;
using IxsaRio.Basic;
using IxsaRio.Model.Models.Buyer;
using IxsaRio.Net.Model;

namespace IxsaRio.Net.Service
{
    /// <summary>
    /// 淘宝（NetworkConfig.TaoBaoServer）
    /// </summary>
    public class TaoBaoService
    {
        private readonly ShotOrderAccount _account;

        public TaoBaoService(ShotOrderAccount account)
        {
            _account = account;
        }

        public Task<TaoBaoLogisticsModel> GetLogisticByOrderIdAsync(string orderSn)
        {
            return PlatformRequest.GetLogisticsAsync<TaoBaoLogisticsModel>(NetworkConfig.TaoBaoServer, _account, orderSn);
        }
    }
}
