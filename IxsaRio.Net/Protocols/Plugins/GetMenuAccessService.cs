using System.Collections.Generic;
using IxsaRio.Net.Response;
using IxsaRio.Net.Routes;
using Newtonsoft.Json;
using RestSharp;

namespace IxsaRio.Net.Protocols.Plugins
{
    /// <summary>
    /// 菜单访问权限：登录用户开通的插件
    /// </summary>
    public class GetMenuAccessService : BaseRequest
    {
        public override RestRequest BuildRestRequest()
        {
            return new RestRequest(ApiRoutes.MenuAccess, Method.GET);
        }
    }

    public class GetMenuAccessResponse : BaseResponse
    {
        [JsonProperty("plugin_bind_ids")]
        public List<string> PluginBindIds { get; set; } = new List<string>();
    }
}
