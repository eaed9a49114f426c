using Collect.Models.Requests;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.CommonModule.Extension;
using IxsaRio.Core.JsBridgeServices;
using IxsaRio.Model.DBModels;
using IxsaRio.Model.Services;
using Newtonsoft.Json.Linq;
using Proxy.Model;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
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

            Assert.Equal("%d6%d0%ce%c4", util.stringGetEncodingGbk("中文"));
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
            util.openUrl("file:///etc/passwd");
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
        public void CollectSearchesTheCatalogueAndAnswersErrorsAsAPlatform()
        {
            var collect = Bridge<CollectBridgeService>();
            Assert.Equal("600001", (string)JObject.Parse(collect.QuerySpuByKeyworld(2, "{\"Keyword\":\"thermos\"}").Result)["Data"][0]["GoodsId"]);
            Assert.Equal(404, (int)JObject.Parse(collect.QuerySpuByKeyworld(8, "{\"Keyword\":\"cup\"}").Result)["Code"]);
            Assert.Equal(201, (int)JObject.Parse(collect.QuerySpuByKeyworld(2, "not json").Result)["Code"]);

            var image = collect.QueryImageByAliMaMa(new InfiniteAlimamaByImageReq { ImageUrl = "http://img/a/CUP-750.jpg?w=1" }).Result;
            Assert.Equal("600001", (string)JObject.Parse(image)["Data"][0]["GoodsId"]);
            Assert.Equal("Bluetooth Earphones", (string)JObject.Parse(collect.QueryDetailById(4, "700001").Result)["Data"]["Title"]);
            Assert.Equal(404, (int)JObject.Parse(collect.QueryDetailById(4, "710001").Result)["Code"]);
            Assert.Equal("jx-711", (string)JObject.Parse(collect.QueryMixDetailById(10, "710001").Result)["Data"]["Mall"]["MallId"]);

            var called = JObject.Parse(collect.callFunction("GetGoodsGoodsDataById", "14", "900001"));
            Assert.Equal("Phone Holder Stand", (string)called["Result"]["Data"]["Title"]);
            Assert.Equal(201, (int)JObject.Parse(collect.callFunction("NoSuchMethod"))["Code"]);
            Assert.Equal("ali-801", collect.getMallByLink("https://shop-801.1688.example.com/page/index.htm").Result.MallId);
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
