/*
 * Builds a GET request to the user-info route that opts into custom response parsing, and a
 * response type that parses the returned JSON, reads its code and message, and maps the "data"
 * node onto a login-configuration object.
 */
using IxsaRio.Net.Response;
using IxsaRio.Net.Routes;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace IxsaRio.Net.Protocols
{
    public class UserInfoService : BaseRequest
    {
        /// <summary>
        /// 实现自定义Data字段解析
        /// </summary>
        /// <returns></returns>
        public override bool IsCustomAnalysis()
        {
            return true;
        }

        /// <summary>
        /// 构建用户信息请求
        /// </summary>
        /// <returns></returns>
        public override RestRequest BuildRestRequest()
        {
            return new RestRequest(ApiRoutes.UserInfo, Method.GET);
        }
    }

    public class UserInfoResponse : BaseResponse
    {
        /// <summary>
        /// 按正常解析即可
        /// </summary>
        /// <param name="responseContent"></param>
        protected override void OnAnalysis(string responseContent)
        {
            var json = JObject.Parse(responseContent);
            GetCodeAndMessage(json);
            // If the JSON has no "data" token, the null-conditional makes this property null,
            // replacing the default instance assigned at its declaration.
            UserLoginConfigResp = json.SelectToken("data")?.ToObject<UserLoginConfigResponse>();
        }

        public UserLoginConfigResponse UserLoginConfigResp { get; set; } = new UserLoginConfigResponse();
    }
}
