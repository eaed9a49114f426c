/*
 * Stand-in for the maker's Infrastructure library: the open service's login answer
 * { "code": ..., "msg": ..., "data": { "token": ..., "user_info": { ... } } }.
 */
using Newtonsoft.Json;

namespace Infrastructure.Models.Responses.OpenService
{
    public class UserLoginOpenResponse
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("data")]
        public UserLoginOpenData Data { get; set; }
    }

    public class UserLoginOpenData
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("user_info")]
        public object UserInfo { get; set; }
    }
}
