using Newtonsoft.Json;

namespace IxsaRio.Net.Response
{
    /// <summary>
    /// 用户信息应答的 data：用户的登录配置
    /// </summary>
    public class UserLoginConfigResponse
    {
        [JsonProperty("muid")]
        public int Muid { get; set; }

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("expire_time")]
        public string ExpireTime { get; set; }

        [JsonProperty("service_name")]
        public string ServiceName { get; set; }

        [JsonProperty("max_mall_count")]
        public int MaxMallCount { get; set; }
    }
}
