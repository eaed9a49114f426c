using Collect.Models.Requests;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.CommonModule.Extension;
using IxsaRio.Core.JsBridgeServices;
using IxsaRio.Model.DBModels;
using IxsaRio.Model.Models.Buyer;
using IxsaRio.Model.Services;
using Newtonsoft.Json.Linq;
using Proxy.Model;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace IxsaRio.Tests
{
    /// <summary>
    /// The page bridges, fetched from JSbridgeManager after the program's start and called as a page calls them.
    /// </summary>
    public class BridgeTests
    {
        private static T Bridge<T>() where T : class, IJSBridgeService
        {
            var container = ProgramStart.Container;
            return JSbridgeManager.Instance.GetService<T>();
        }

        [Fact]
        public void BaseUtilChecksVersionsAndConvertsCookiesAddressesAndGoodCodes()
        {
            ProgramStart.Login();
            var util = Bridge<BaseUtilBridgeService>();
            ProgramStart.Container.Get<IUserConfigService>().Update("newTabVersion", new VersionConfig { Name = "newTabVersion", Value = "2.0.0" });
            Assert.True(util.checkVersion(""));
            Assert.False(util.checkVersion("1.9.9"));
            Assert.False(util.checkVersion("2.0.0"));

            // Mono's System.Web puts its own configuration system in place on first use, which hides
            // the tests' App.config from everything after it: put the client one back.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var clientConfigSystem = configSystem?.GetValue(null);
            Assert.Equal("%d6%d0%ce%c4", util.stringGetEncodingGbk("中文"));
            configSystem?.SetValue(null, clientConfigSystem);
            var cookies = util.stringToCookies("sid=abc; token=x=1");
            Assert.Equal(new[] { "sid", "token" }, cookies.Select(c => c.Name));
            Assert.Equal("x=1", cookies[1].Value);
            Assert.Equal(new[] { "token" }, util.cookieRemove(Newtonsoft.Json.JsonConvert.SerializeObject(cookies), "sid").Select(c => c.Name));

            ProxyGlobal.ProxyList["mall-1"] = new ProxyModel { Ip = "127.0.0.1", Port = 8888, UserName = "u", Password = "p" };
            Assert.Equal("u:p@127.0.0.1:8888", util.getMallIp("mall-1"));
            Assert.Equal("", util.getMallIp("mall-2"));

            Assert.Equal("330100", util.getTbAddressModel("杭州市").RegionId);
            Assert.Null(util.getTbAddressModel("no such region").RegionId);
            Assert.StartsWith("Mozilla/5.0", util.getPurchaseUa());
            Assert.StartsWith("8-800001-42", util.decGoodCode(util.buildGoodCode("8", "800001", "42")));
        }

        [Fact]
        public async Task BaseUtilAsksThePlatformsWithTheAccountsLoginCookies()
        {
            var util = Bridge<BaseUtilBridgeService>();
            var buyer = new ShotOrderAccount { login_info = "[{\"Name\":\"_tb_token_\",\"Value\":\"e3f1a9b7\"},{\"Name\":\"cookie2\",\"Value\":\"1c9d0f4a2e\"}]" };
            var tb = await util.getLogisticByOrderIdAsync(buyer, "3300112233445566");
            Assert.True(tb.Success);
            Assert.Equal("YT7001234567890", tb.MailNo);
            Assert.Equal(2, tb.Traces.Count);
            var stranger = new ShotOrderAccount { login_info = "[{\"Name\":\"_tb_token_\",\"Value\":\"unknown\"}]" };
            var refused = await util.getLogisticByOrderIdAsync(stranger, "3300112233445566");
            Assert.False(refused.Success);
            Assert.Equal("not logged in", refused.Message);

            // 1688 hands the platform's answer on as it is
            var aliBuyer = new ShotOrderAccount { login_info = "[{\"Name\":\"cookie2\",\"Value\":\"7a1b2c3d4e\"},{\"Name\":\"_csrf_token\",\"Value\":\"1718000000000\"}]" };
            Assert.Equal("ZTO73100000001", (string)JObject.Parse(await util.getAliBaBaLogisticByOrderIdAsync(aliBuyer, "2001987654321"))["mailNo"]);
            Assert.False((bool)JObject.Parse(await util.getAliBaBaLogisticByOrderIdAsync(aliBuyer, "2000000000000"))["success"]);

            await util.aliBaBaRefreshPersonCenterAsync(aliBuyer);
            var error = await Assert.ThrowsAsync<InvalidOperationException>(() => util.aliBaBaRefreshPersonCenterAsync(stranger));
            Assert.Contains("not logged in", error.Message);
        }

        [Fact]
        public async Task CloudLogDeliversLogsAndStatisticsToTheirRecorders()
        {
            var cloudLog = Bridge<CloudLogBridgeService>();
            cloudLog.Initialize();
            var mall = "mall-" + Guid.NewGuid();
            cloudLog.upLoadWebNewGoodFail("ori-1", "goods-1", mall, "price too low");
            cloudLog.UploadGoodsStatistic(mall, 2, 8, "800001", 1);

            var log = (await NetTests.WaitFor("cloud-log", all => all.Any(r => ((string)r["note"]).Contains(mall)))).First(r => ((string)r["note"]).Contains(mall));
            Assert.Equal("web_good_fail_damai", (string)log["type"]);
            Assert.Equal("发布失败:price too low", (string)log["message"]);
            var statistic = (await NetTests.WaitFor("statistic", all => all.Any(r => (string)r["data"]["PlatformMallId"] == mall))).First(r => (string)r["data"]["PlatformMallId"] == mall);
            Assert.Equal("goods", (string)statistic["kind"]);
            Assert.Equal("test-open-client-id", (string)statistic["clientId"]);
            Assert.Equal(8, (int)statistic["data"]["GoodsPlatform"]);
        }

        [Fact]
        public void CommodityCallsClientMethodsByNameWithTextNumberAndJsonArguments()
        {
            var commodity = Bridge<CommodityBridgeService>();
            var saved = JObject.Parse(commodity.callFunction("SaveCommodity", "{\"Title\":\"Bridge Cup\",\"Price\":9.5}"));
            var id = (string)saved["Id"];
            Assert.Equal("Bridge Cup", (string)JObject.Parse(commodity.callFunction("GetCommodityById", id))["Title"]);
            Assert.Contains("Bridge Cup", commodity.callFunction("GetCommodityList", "bridge", "1", "5"));

            var parent = (string)JObject.Parse(commodity.callCategoryFunction("SaveCategory", "{\"Name\":\"Kitchen\"}"))["Id"];
            commodity.callCategoryFunction("SaveCategory", "{\"Name\":\"Cups\",\"ParentId\":" + parent + "}");
            Assert.Equal("Cups", (string)JArray.Parse(commodity.callCategoryFunction("GetCategoryList", parent, "cu"))[0]["Name"]);
        }

        [Fact]
        public async Task CollectSearchesTheCatalogueAndAnswersErrorsAsAPlatform()
        {
            var collect = Bridge<CollectBridgeService>();
            Assert.Equal("600001", (string)JObject.Parse(await collect.QuerySpuByKeyworld(2, "{\"Keyword\":\"thermos\"}"))["Data"][0]["GoodsId"]);
            Assert.Equal(404, (int)JObject.Parse(await collect.QuerySpuByKeyworld(8, "{\"Keyword\":\"cup\"}"))["Code"]);
            Assert.Equal(201, (int)JObject.Parse(await collect.QuerySpuByKeyworld(2, "not json"))["Code"]);

            var image = await collect.QueryImageByAliMaMa(new InfiniteAlimamaByImageReq { ImageUrl = "http://img/a/CUP-750.jpg?w=1" });
            Assert.Equal("600001", (string)JObject.Parse(image)["Data"][0]["GoodsId"]);
            Assert.Equal("Bluetooth Earphones", (string)JObject.Parse(await collect.QueryDetailById(4, "700001"))["Data"]["Title"]);
            Assert.Equal(404, (int)JObject.Parse(await collect.QueryDetailById(4, "710001"))["Code"]);
            Assert.Equal("jx-711", (string)JObject.Parse(await collect.QueryMixDetailById(10, "710001"))["Data"]["Mall"]["MallId"]);

            var called = JObject.Parse(await collect.callFunction("GetGoodsGoodsDataById", "14", "900001"));
            Assert.Equal("Phone Holder Stand", (string)called["Data"]["Title"]);
            Assert.Equal(201, (int)JObject.Parse(await collect.callFunction("NoSuchMethod"))["Code"]);
            Assert.Equal("ali-801", (await collect.getMallByLink("https://shop-801.1688.example.com/page/index.htm")).MallId);
        }

        [Fact]
        public void AliyunOssUploadsABase64ImageAndGivesItsAddress()
        {
            var oss = Bridge<AliyunOSSBridgeService>();
            oss.Initialize();
            var image = Convert.ToBase64String(Encoding.UTF8.GetBytes("png bytes"));
            var name = Guid.NewGuid() + ".png";

            var address = oss.UploadFile("data:image/png;base64," + image, name);
            var key = $"image/privateGoods/{DateTime.Now:yyyy}/{DateTime.Now:MM}/{name}";
            Assert.Equal($"https://goods-image-bucket.tos-cn-guangzhou.volces.com/{key}", address);
            Assert.Equal("png bytes", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tos", "goods-image-bucket", key)));
            Assert.NotNull(oss.UploadFile(image, "plain-" + name));
            Assert.Null(oss.UploadFile("not base64!", name));
        }
    }
}
