using CefSharp.Wpf;

namespace IxsaRio.Browser.View
{
    /// <summary>
    /// 程序使用的浏览器控件：加载网页，向页面注册 js 对象并执行脚本
    /// </summary>
    public class BaseBrowser : ChromiumWebBrowser
    {
        public BaseBrowser(string url, bool flag) : base(url)
        {
        }
    }
}
