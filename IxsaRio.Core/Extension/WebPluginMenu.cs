using IxsaRio.Basic;
using IxsaRio.Browser;
using IxsaRio.Browser.View;
using IxsaRio.Model.Models;
using System.IO;

namespace IxsaRio.Core.Extension
{
    /// <summary>
    /// 网页插件的菜单项，其标签页为加载插件主页的浏览器
    /// </summary>
    public class WebPluginMenu : INavigationMenu, IViewContent
    {
        private object _content;

        public WebPluginMenu(WebPluginInfo pluginInfo)
        {
            PluginInfo = pluginInfo;
        }

        public WebPluginInfo PluginInfo { get; }

        public bool IsStartPage => PluginInfo.IsStartPage;

        public string DisplayName => PluginInfo.Name;

        public IViewContent Content()
        {
            return this;
        }

        public object GetContent()
        {
            return _content ?? (_content = CreateBrowser());
        }

        private object CreateBrowser()
        {
            var browser = new BaseBrowser(Path.Combine(Option.CoreFolder, PluginInfo.Main), false);
            browser.InjectBridgeObject();
            browser.RegisterJsObject("pluginInfo", new { id = PluginInfo.Id, name = PluginInfo.Name, message = PluginInfo.Message }, false);
            return browser;
        }

        public void Activated()
        {
        }

        public void Deactivated()
        {
        }

        /// <summary>
        /// 标签页已关闭：放开其浏览器，再次打开时新建
        /// </summary>
        public void Closed()
        {
            _content = null;
        }
    }
}
