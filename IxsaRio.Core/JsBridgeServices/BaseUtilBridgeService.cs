/*
 * Gathers small helpers under one IJSBridgeService add-in extension: a once-per-version update
 * dialog driven by a stored setting, GB2312 URL encoding, cookie list edits, a proxy lookup per
 * mall, an address lookup, logistics queries against three shopping services, URL launching, and
 * DES-wrapped goods codes. Apart from checkVersion, which reads and writes the "newTabVersion"
 * user setting, the methods keep no state of their own. Each logistics or refresh call first
 * initialises cookies on the supplied account and then hands it to a new service object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.Basic.Utils;
using IxsaRio.Model.DBModels;
using IxsaRio.Model.Models.Buyer;
using IxsaRio.Model.Services;
using IxsaRio.Net.Model;
using IxsaRio.Net.Service;
using Infrastructure.Utils;
using Mono.Addins;
using Newtonsoft.Json;
using Proxy.Model;

namespace IxsaRio.Core.JsBridgeServices
{
    [Extension(typeof(IJSBridgeService))]
    public class BaseUtilBridgeService : BaseJSBridgeService
    {
        /// <summary>
        /// 地址数据库服务
        /// </summary>
        private IDataBaseOptionService TbAddressDbService =>
            IoC.Get<ITbAddressDataBaseOptionService>();

        private IUserConfigService UserDbService =>
            IoC.Get<IUserConfigService>();

        /// <summary>
        /// 检查当前版本并且显示
        /// </summary>
        public bool checkVersion(string version)
        {
            // An empty or null version returns true without reading or writing the stored setting.
            if (string.IsNullOrEmpty(version))
            {
                return true;
            }

            // Compares against the last version saved under "newTabVersion". A missing setting
            // becomes an empty config and takes the first-run branch below. Example: with "1.2.0"
            // stored and "1.3.0" incoming, it saves "1.3.0", shows the dialog and returns true;
            // with "1.2.0" or "1.1.9" incoming, it returns false and changes nothing.
            var config = UserDbService.GetValue<VersionConfig>("newTabVersion") ?? new VersionConfig();

            if (!string.IsNullOrEmpty(config.Value))
            {
                // System.Version needs two to four numeric parts, so a value such as "1" or "1.x"
                // in either string throws here instead of returning.
                var newVersionInfo = new Version(version);
                var oldVersionInfo = new Version(config.Value);

                if (newVersionInfo <= oldVersionInfo)
                {
                    return false;
                }

                // In this branch the new version is saved before the dialog appears.
                UserDbService.Update("newTabVersion", new VersionConfig
                {
                    Name = "newTabVersion",
                    Value = version
                });

                // OnUIThreadSync combined with the modal ShowDialog keeps the calling thread
                // waiting until the user closes the update history board.
                Stylet.Execute.OnUIThreadSync(() =>
                {
                    var updateHistoryBoard = new Core.View.NoticeBoard.UpdateHistoryBoard();
                    updateHistoryBoard.ShowDialog();
                });

                return true;
            }
            else
            {
                // On first run with nothing stored, the dialog shows first, and the update below
                // saves the version only after the dialog closes.
                Stylet.Execute.OnUIThreadSync(() =>
                {
                    var updateHistoryBoard = new Core.View.NoticeBoard.UpdateHistoryBoard();
                    updateHistoryBoard.ShowDialog();
                });
            }

            UserDbService.Update("newTabVersion", new VersionConfig
            {
                Name = "newTabVersion",
                Value = version
            });

            return true;

        }

        /// <summary>
        /// 字符串gbk编码
        /// </summary>
        public string stringGetEncodingGbk(string writeString)
        {
            // URL-encodes with the GB2312 code page instead of UTF-8, so each Chinese character
            // becomes two percent-escaped bytes and a space becomes "+".
            return HttpUtility.UrlEncode(writeString, System.Text.Encoding.GetEncoding("GB2312"));
        }

        /// <summary>
        /// 移除cookie
        /// </summary>
        public List<Cookie> cookieRemove(string cookie, string removeName)
        {
            // The input must be a JSON array of Cookie objects; a JSON "null" deserialises to
            // null, and the next line then throws.
            var cookies = JsonConvert.DeserializeObject<List<Cookie>>(cookie);
            // Removes every cookie whose name matches exactly (ordinal and case-sensitive), so all
            // duplicates under that name go, and an unknown name leaves the list unchanged.
            cookies.RemoveAll(x => x.Name == removeName);
            return cookies;
        }

        public List<Cookie> stringToCookies(string cookie)
        {
            return cookie.ToCookies();
        }

        /// <summary>
        /// 根据商城id获取商城代理的ip
        /// </summary>
        public string getMallIp(string sysMallId)
        {
            // Returns "" when the mall has no entry in the global proxy list; otherwise returns
            // the credentials-first form "user:password@ip:port".
            var ip = "";
            if (ProxyGlobal.ProxyList.ContainsKey(sysMallId))
            {
                var proxy = ProxyGlobal.ProxyList[sysMallId];
                ip = $"{proxy.UserName}:{proxy.Password}@{proxy.Ip}:{proxy.Port}";
            }

            return ip;
        }

        public TbAddressModel getTbAddressModel(string addressName)
        {
            // Matches RegionName exactly and takes the first hit. When nothing matches, a fresh
            // empty model is returned, so callers never get null.
            var address = TbAddressDbService.Query<TbAddressModel>(n => n.RegionName == addressName)
                .FirstOrDefault();

            if (address == null)
            {
                return new TbAddressModel();
            }

            return address;
        }

        public async Task<TaoBaoLogisticsModel> getLogisticByOrderIdAsync(ShotOrderAccount shotOrderAccount, string orderSn)
        {
            // Cookies are initialised on the passed account, which is modified in place, before a
            // new TaoBaoService is built from it. The other two logistics methods and the refresh
            // method follow the same order.
            shotOrderAccount.InitlizeCookies();
            return await new TaoBaoService(shotOrderAccount).GetLogisticByOrderIdAsync(orderSn);
        }

        public async Task<JingXiLogisticsModel> getJxLogisticByOrderIdAsync(ShotOrderAccount shotOrderAccount, string orderSn)
        {
            shotOrderAccount.InitlizeCookies();
            return await new JingXiService(shotOrderAccount).GetLogisticByOrderIdAsync(orderSn);
        }

        public async Task<string> getAliBaBaLogisticByOrderIdAsync(ShotOrderAccount shotOrderAccount, string orderSn)
        {
            shotOrderAccount.InitlizeCookies();
            return await new AlibabaService(shotOrderAccount).GetLogisticByOrderIdAsync(orderSn);
        }

        public string getPurchaseUa()
        {
            return Option.PurchaseUa;
        }

        public void openUrl(string line)
        {
            if (string.IsNullOrEmpty(line))
                return;
            if (!Uri.TryCreate(line, UriKind.Absolute, out var uri)
                || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return;
            // Reached only for absolute http or https URLs; relative paths, file URIs and other
            // schemes return silently. Process.Start hands the URL to the system's default
            // handler.
            System.Diagnostics.Process.Start(line);
        }

        public string buildGoodCode(string platformId , string oriGoodsId, string muid)
        {
            var r = new Random();
            // Random.Next(1, 99) yields a number from 1 to 98, appended as text, so the same
            // inputs give differing codes. Example: platform "1", goods "123", muid "u7" and a
            // draw of 42 give "1-123-u742" before encryption.
            var mallAccount = muid + r.Next(1,99);
            return SafeUtil.DesEncrypt(platformId + "-" + oriGoodsId + "-" + mallAccount);
        }

        public string decGoodCode(string encryptStr)
        {
            // Returns the dash-joined plain text, with the random number still attached to the
            // muid part.
            return SafeUtil.DesDecrypt(encryptStr);
        }

        public async Task aliBaBaRefreshPersonCenterAsync(ShotOrderAccount shotOrderAccount)
        {
            shotOrderAccount.InitlizeCookies();
            await new AlibabaActivityService(shotOrderAccount).RefreshPersonCenterAsync();
        }
    }
}
