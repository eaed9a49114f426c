/*
 * Stand-in for the maker's Proxy library: the mall id -> proxy map that the proxy library fills
 * and the program reads (BaseUtilBridgeService.getMallIp).
 */
using System.Collections.Generic;

namespace Proxy.Model
{
    public static class ProxyGlobal
    {
        public static Dictionary<string, ProxyModel> ProxyList { get; } = new Dictionary<string, ProxyModel>();
    }

    public class ProxyModel
    {
        public string Ip { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
