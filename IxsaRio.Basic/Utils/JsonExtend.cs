using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace IxsaRio.Basic.Utils
{
    public static class JsonExtend
    {
        public static string ToJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// "a=1; b=2" 形式的 cookie 字符串转为 cookie 列表
        /// </summary>
        public static List<Cookie> ToCookies(this string cookie)
        {
            return (cookie ?? "").Split(';')
                .Select(item => item.Split(new[] { '=' }, 2))
                .Where(pair => pair[0].Trim().Length > 0)
                .Select(pair => new Cookie(pair[0].Trim(), pair.Length > 1 ? pair[1].Trim() : ""))
                .ToList();
        }
    }
}
