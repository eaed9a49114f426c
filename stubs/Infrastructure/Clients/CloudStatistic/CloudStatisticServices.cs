/*
 * Stand-in for the maker's Infrastructure library: the cloud statistics client. Each upload posts
 * its request as JSON to <appSetting "CloudStatisticEndpoint">/goods, /craw, /order or /app (the
 * stub server keeps it); a failed upload throws. UploadAppStatistic, which its caller does not
 * await, uploads before it returns.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Infrastructure.Models.Clients.CloudStatisticModel.RequestParamModel;
using Infrastructure.Services.OpenService;
using Newtonsoft.Json;

namespace Infrastructure.Clients.CloudStatistic
{
    public class CloudStatisticServices
    {
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        private readonly AppConfig _config;

        public CloudStatisticServices(AppConfig config)
        {
            _config = config;
        }

        public Task UploadGoodsStatistic(GoodsStatisticReq req) => PostAsync("goods", req);

        public Task UploadCrawStatistic(CrawStatisticReq req) => PostAsync("craw", req);

        public Task UploadOrderStatistic(OrderStatisticReq req) => PostAsync("order", req);

        public void UploadAppStatistic(AppStatisticReq req) => PostAsync("app", req).GetAwaiter().GetResult();

        private async Task PostAsync(string kind, object req)
        {
            var endpoint = ConfigurationManager.AppSettings["CloudStatisticEndpoint"]?.TrimEnd('/');
            var request = new HttpRequestMessage(HttpMethod.Post, $"{endpoint}/{kind}")
            {
                Content = new StringContent(JsonConvert.SerializeObject(req), Encoding.UTF8, "application/json")
            };
            request.Headers.TryAddWithoutValidation("X-Client-Id", _config?.ClientId);
            var response = await Http.SendAsync(request).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
        }
    }
}
