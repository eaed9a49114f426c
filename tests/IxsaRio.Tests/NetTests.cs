using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using IxsaRio.Basic;
using IxsaRio.Model.Models.Buyer;
using IxsaRio.Net;
using IxsaRio.Net.Interface;
using IxsaRio.Net.Protocols;
using IxsaRio.Net.Protocols.Plugins;
using IxsaRio.Net.Protocols.User;
using IxsaRio.Net.Response;
using IxsaRio.Net.Service;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StyletIoC;
using Xunit;

namespace IxsaRio.Tests
{
    /// <summary>
    /// IxsaRio.Net against the stub server (stubs/Server), with the users, accounts and orders of its data.json.
    /// </summary>
    public class NetTests
    {
        private const string Token = "tok-7f3a9c21e5";
        private const string SubUserToken = "tok-2b8e5d40c1";

        public NetTests()
        {
            Option.Initialize();
            NetworkConfig.Initialize();
            var builder = new StyletIoCBuilder();
            builder.AddModule(new Module());
            IoC.Container = builder.BuildContainer();
        }

        [Fact]
        public async Task MenuAccess_IsAnsweredForTheTokenGivenToReset()
        {
            var execute = IoC.Get<IServiceExecute>();
            execute.Reset(Token);
            var menu = await execute.ExecuteAsyncTry<GetMenuAccessResponse>(new GetMenuAccessService());
            Assert.Equal(200, menu.Code);
            Assert.Equal(new[] { "start-page", "goods-collect", "order-manager" }, menu.PluginBindIds);

            execute.Reset("tok-unknown");
            var refused = await execute.ExecuteAsyncTry<GetMenuAccessResponse>(new GetMenuAccessService());
            Assert.Equal(401, refused.Code);
            Assert.Empty(refused.PluginBindIds);
        }

        [Fact]
        public async Task ExecuteAsyncTry_GivesNull_WhenTheServerIsDown()
        {
            typeof(NetworkConfig).GetProperty(nameof(NetworkConfig.ApiServer)).SetValue(null, "http://127.0.0.1:9/api");
            try
            {
                var execute = IoC.Get<IServiceExecute>();
                execute.Reset(Token);
                Assert.Null(await execute.ExecuteAsyncTry<GetMenuAccessResponse>(new GetMenuAccessService()));
            }
            finally
            {
                NetworkConfig.Initialize();
            }
        }

        [Fact]
        public async Task UserInfo_GivesTheLoginConfiguration_AndUserConfigIsReached()
        {
            var execute = IoC.Get<IServiceExecute>();
            execute.Reset(Token);
            var info = await execute.ExecuteAsyncTry<UserInfoResponse>(new UserInfoServer());
            Assert.Equal(200, info.Code);
            Assert.Equal("test_user01", info.UserLoginConfigResp.UserName);
            Assert.Equal(10001, info.UserLoginConfigResp.Muid);
            Assert.Equal(5, info.UserLoginConfigResp.MaxMallCount);

            Assert.Equal(200, (await execute.ExecuteAsyncTry<BaseResponse>(new UserRemoteConfigService())).Code);
        }

        [Fact]
        public async Task Logistics_OfAKnownOrder_AndThePlatformsErrorForAnUnknownOne()
        {
            var taobao = new TaoBaoService(Account("_tb_token_", "e3f1a9b7", "cookie2", "1c9d0f4a2e"));
            var tb = await taobao.GetLogisticByOrderIdAsync("3300112233445566");
            Assert.True(tb.Success);
            Assert.Equal("YT7001234567890", tb.MailNo);
            Assert.Equal(2, tb.Traces.Count);
            var tbUnknown = await taobao.GetLogisticByOrderIdAsync("3300000000000000");
            Assert.False(tbUnknown.Success);
            Assert.Contains("not found", tbUnknown.Message);

            var jingxi = new JingXiService(Account("pt_key", "AAJk9x2f", "pt_pin", "jx_buyer01"));
            var jx = await jingxi.GetLogisticByOrderIdAsync("251234567890");
            Assert.True(jx.Success);
            Assert.Equal("JDV000123456789", jx.MailNo);
            Assert.False((await jingxi.GetLogisticByOrderIdAsync("250000000000")).Success);

            var alibaba = new AlibabaService(Account("cookie2", "7a1b2c3d4e", "_csrf_token", "1718000000000"));
            var ali = JObject.Parse(await alibaba.GetLogisticByOrderIdAsync("2001987654321"));
            Assert.Equal("ZTO73100000001", (string)ali["mailNo"]);
            Assert.False((bool)JObject.Parse(await alibaba.GetLogisticByOrderIdAsync("2000000000000"))["success"]);
        }

        [Fact]
        public async Task PersonCentreRefresh_ReachesItsRoute_AndFailsForAnAccountNotLoggedIn()
        {
            await new AlibabaActivityService(Account("cookie2", "7a1b2c3d4e", "_csrf_token", "1718000000000")).RefreshPersonCenterAsync();

            var stale = new AlibabaActivityService(Account("cookie2", "7a1b2c3d4e", "_csrf_token", "expired"));
            var error = await Assert.ThrowsAsync<InvalidOperationException>(() => stale.RefreshPersonCenterAsync());
            Assert.Contains("not logged in", error.Message);
        }

        [Fact]
        public async Task UploadLog_DeliversARecordTheServerKeeps()
        {
            IoC.Get<IServiceExecute>().Reset(Token);
            var message = "upload-" + Guid.NewGuid();
            CloudLogService.UploadLog("web_error_damai", message, "{\"page\":1}", "/orders");

            var records = await WaitFor("cloud-log", all => all.Any(r => (string)r["message"] == message));
            var record = records.Single(r => (string)r["message"] == message);
            Assert.Equal("web_error_damai", (string)record["type"]);
            Assert.Equal("{\"page\":1}", (string)record["note"]);
            Assert.Equal("/orders", (string)record["route"]);
            Assert.Equal("test_user01", (string)record["user"]);
        }

        [Fact]
        public async Task Polling_ReturnsAtOnce_AndTheServerThenSeesTheGatewayCalls()
        {
            IoC.Get<IServiceExecute>().Reset(SubUserToken);
            Func<JArray, int> calls = all => all.Count(r => (string)r["token"] == SubUserToken && (string)r["user"] == "sub_user02");
            var before = calls(await Records("gateway"));

            var watch = Stopwatch.StartNew();
            IoC.Get<IGatewayService>().Polling();
            Assert.True(watch.ElapsedMilliseconds < 500);

            await WaitFor("gateway", all => calls(all) >= before + 2);
        }

        /// <summary>A buyer account as a page hands it to BaseUtilBridgeService: cookies in login_info.</summary>
        private static ShotOrderAccount Account(params string[] nameValues)
        {
            var cookies = Enumerable.Range(0, nameValues.Length / 2).Select(i => new { Name = nameValues[2 * i], Value = nameValues[2 * i + 1] });
            var account = new ShotOrderAccount { ua = "test-ua", login_info = JsonConvert.SerializeObject(cookies) };
            account.InitlizeCookies();
            return account;
        }

        internal static async Task<JArray> Records(string kind)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                return JArray.Parse(await web.DownloadStringTaskAsync(new Uri(new Uri(NetworkConfig.ApiServer), "/records/" + kind)));
        }

        internal static async Task<JArray> WaitFor(string kind, Func<JArray, bool> done)
        {
            for (var i = 0; i < 50; i++)
            {
                var records = await Records(kind);
                if (done(records))
                    return records;
                await Task.Delay(200);
            }
            throw new TimeoutException($"the stub server kept no such {kind} record");
        }
    }
}
