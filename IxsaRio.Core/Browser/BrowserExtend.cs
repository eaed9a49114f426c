using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.Browser.View;
using System.Linq;

namespace IxsaRio.Browser
{
    public static class BrowserExtend
    {
        /// <summary>
        /// 向页面注册全部 js 桥接服务：名称与是否异步取自 JSBridge 特性，没有时为类名、异步
        /// </summary>
        public static void InjectBridgeObject(this BaseBrowser browser)
        {
            foreach (var item in JSbridgeManager.Instance.GetBridgeServices())
            {
                var attribute = item.GetType().GetCustomAttributes(typeof(JSBridgeAttribute), false).FirstOrDefault() as JSBridgeAttribute;
                browser.RegisterJsObject(attribute?.Name ?? item.GetType().Name, item, attribute?.IsAsync ?? true);
            }
        }
    }
}
