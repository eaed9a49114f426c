/*
 * Stand-in for the maker's Infrastructure library: the open (sign-in) service client. Init keeps
 * the app config; OpenPostAsync posts the JSON to the open service at appSetting
 * "OpenServiceEndpoint" and builds T from its answer. When no answer comes, T is built from
 * { "code": 500, "msg": <the error> }.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Infrastructure.Services.OpenService.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Infrastructure.Services.OpenService
{
    public class OpenServiceClient : IOpenService
    {
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        private AppConfig _config = new AppConfig();

        public void Init(AppConfig config)
        {
            _config = config;
        }

        public async Task<T> OpenPostAsync<T>(string route, string json)
        {
            string reply;
            try
            {
                var endpoint = ConfigurationManager.AppSettings["OpenServiceEndpoint"]?.TrimEnd('/');
                var request = new HttpRequestMessage(HttpMethod.Post, $"{endpoint}/{route}")
                {
                    Content = new StringContent(json, Encoding.UTF8, "application/json")
                };
                request.Headers.TryAddWithoutValidation("X-Client-Id", _config.ClientId);
                request.Headers.TryAddWithoutValidation("X-App-Code", _config.AppCode);
                request.Headers.TryAddWithoutValidation("X-Version", _config.Version);
                var response = await Http.SendAsync(request).ConfigureAwait(false);
                reply = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<T>(reply);
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException || ex is JsonException)
            {
                reply = new JObject { ["code"] = 500, ["msg"] = ex.Message }.ToString();
            }
            return JsonConvert.DeserializeObject<T>(reply);
        }
    }
}
