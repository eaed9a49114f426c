/*
 * Account record with a name, serialized login info, a cache path, an integer type defaulting to
 * -1 and a UA string. Its cookie list is marked IsIgnore, so SqlSugar never stores it;
 * InitlizeCookies rebuilds it from the login_info JSON.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using SqlSugar;

namespace IxsaRio.Model.Models.Buyer
{
    public class ShotOrderAccount
    {

        /// <summary>
        /// 账号名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 登录信息
        /// </summary>
        public string login_info { get; set; }

        /// <summary>
        /// 缓存目录，
        /// </summary>
        public string cache_path { get; set; }
        
        /// <summary>
        /// 账号类型，1：苏宁，2：亚马逊
        /// </summary>
        public int type { get; set; } = -1;

        /// <summary>
        /// 登录成功后的cookies
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public System.Collections.Generic.List<Cookie> loginCookies { get; set; } = new System.Collections.Generic.List<Cookie>();

        /// <summary>
        /// UA
        /// </summary>
        public string ua { get; set; }

        public void InitlizeCookies()
        {
            try
            {
                // Parses only while the list is empty and login_info has text, so a second call
                // keeps the cookies already loaded. Any parse exception is caught and leaves the
                // list as it was.
                if (loginCookies.Count == 0 && !string.IsNullOrWhiteSpace(login_info))
                {
                    loginCookies = JsonConvert.DeserializeObject<System.Collections.Generic.List<Cookie>>(login_info);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
