using System.Linq;
using System.Threading.Tasks;
using IxsaRio.Model.Models.Buyer;
using IxsaRio.Net.Model;
using Newtonsoft.Json;
using RestSharp;

namespace IxsaRio.Net.Service
{
    /// <summary>
    /// 以买家账号的登录 cookie 与 UA 请求购物平台
    /// </summary>
    internal static class PlatformRequest
    {
        public static Task<IRestResponse> GetAsync(string server, string resource, ShotOrderAccount account, string orderSn = null)
        {
            var client = new RestClient(server) { Timeout = 15000, UserAgent = account.ua };
            var request = new RestRequest(resource, Method.GET);
            if (orderSn != null)
                request.AddQueryParameter("orderId", orderSn);
            foreach (var cookie in account.loginCookies ?? Enumerable.Empty<System.Net.Cookie>())
                request.AddCookie(cookie.Name, cookie.Value);
            return client.ExecuteAsync(request);
        }

        public static async Task<T> GetLogisticsAsync<T>(string server, ShotOrderAccount account, string orderSn) where T : LogisticsModel, new()
        {
            var response = await GetAsync(server, "logistics", account, orderSn);
            try
            {
                return JsonConvert.DeserializeObject<T>(response.Content) ?? new T { Message = response.ErrorMessage };
            }
            catch (JsonException)
            {
                return new T { Message = response.ErrorMessage ?? response.Content };
            }
        }
    }
}
