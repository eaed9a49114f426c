using System;
using System.Threading.Tasks;
using IxsaRio.Basic;
using IxsaRio.Model.Models.Buyer;
using Newtonsoft.Json.Linq;

namespace IxsaRio.Net.Service
{
    /// <summary>
    /// 1688 活动：刷新个人中心
    /// </summary>
    public class AlibabaActivityService
    {
        private readonly ShotOrderAccount _account;

        public AlibabaActivityService(ShotOrderAccount account)
        {
            _account = account;
        }

        /// <summary>
        /// 刷新个人中心；平台拒绝或无应答时抛出其错误
        /// </summary>
        public async Task RefreshPersonCenterAsync()
        {
            var response = await PlatformRequest.GetAsync(NetworkConfig.AlibabaServer, "person-center/refresh", _account);
            var json = response.Content?.TrimStart().StartsWith("{") == true ? JObject.Parse(response.Content) : new JObject();
            if (json.Value<bool?>("success") != true)
                throw new InvalidOperationException(json.Value<string>("message") ?? response.ErrorMessage ?? response.StatusDescription);
        }
    }
}
