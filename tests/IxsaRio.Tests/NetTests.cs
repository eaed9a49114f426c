using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using IxsaRio.Basic;
using IxsaRio.Net;
using IxsaRio.Net.Interface;
using IxsaRio.Net.Protocols;
using IxsaRio.Net.Protocols.Plugins;
using IxsaRio.Net.Protocols.User;
using IxsaRio.Net.Response;
using Newtonsoft.Json.Linq;
using StyletIoC;
using Xunit;

namespace IxsaRio.Tests
{
    /// <summary>
    /// IxsaRio.Net against the stub server (stubs/Server), with the users of its data.json.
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
            var info = await execute.ExecuteAsyncTry<UserInfoResponse>(new UserInfoService());
            Assert.Equal(200, info.Code);
            Assert.Equal("test_user01", info.UserLoginConfigResp.UserName);
            Assert.Equal(10001, info.UserLoginConfigResp.Muid);
            Assert.Equal(5, info.UserLoginConfigResp.MaxMallCount);

            Assert.Equal(200, (await execute.ExecuteAsyncTry<BaseResponse>(new UserRemoteConfigService())).Code);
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
