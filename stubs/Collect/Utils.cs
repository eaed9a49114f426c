/*
 * Stand-in for the maker's Collect library: its helpers (AES with this stand-in's own key, the
 * singleton holder, the mall of a link looked up in the catalogue).
 */
using Collect.Models.Common.GlobalModels;
using Collect.Services;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Collect.Utils
{
    public static class SafeHelper
    {
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("CollectStandInAesKey-32-bytes!!!");
        private static readonly byte[] Iv = Encoding.UTF8.GetBytes("CollectAesIv-16b");

        public static string AesEncrypt(string s)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, Iv))
            {
                var bytes = Encoding.UTF8.GetBytes(s);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }

    public static class CollectUtil
    {
        /// <summary>The mall of a goods link, or the mall whose host the link has; null when the catalogue has neither.</summary>
        public static Task<MallInformationModel> GetMallByLink(string link)
        {
            var normalized = Catalogue.Normalize(link);
            var host = normalized.Split('/', '?')[0];
            var goods = Catalogue.Value.Goods.FirstOrDefault(g => Catalogue.Normalize(g.Link) == normalized);
            var mall = Catalogue.Value.Malls.FirstOrDefault(m => goods != null ? m.MallId == goods.MallId : host.Length > 0 && Catalogue.Normalize(m.Link).Split('/', '?')[0] == host);
            return Task.FromResult(mall);
        }
    }
}

namespace Collect.Utils.Singleton
{
    public static class Singleton<T> where T : new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());

        public static T Instance => instance.Value;
    }
}
