using IxsaRio.Basic.Utils;
using IxsaRio.Core.Extension;
using System;
using System.Linq;

namespace IxsaRio.Core.JsBridgeServices
{
    /// <summary>
    /// 导航页面的 js 桥接对象：提供菜单，通知菜单选中与展开
    /// </summary>
    public class NavigationBridgeService
    {
        public event EventHandler<INavigationMenu> MenuItemSelectedChangedEvent;

        public event EventHandler MenuExpandEvent;

        /// <summary>
        /// 当前用户的菜单（插件信息的 json 数组）
        /// </summary>
        public string getMenuItems()
        {
            return NavigationManagerService.Instance.GetMenuItems.Select(menu => menu.PluginInfo).ToJson();
        }

        /// <summary>
        /// 选中菜单，打开其标签页；没有该菜单时返回 false
        /// </summary>
        public bool selectMenuItem(string id)
        {
            var menu = NavigationManagerService.Instance.GetMenuItems.FirstOrDefault(item => item.PluginInfo.Id == id);
            if (menu == null)
                return false;
            MenuItemSelectedChangedEvent?.Invoke(this, menu);
            return true;
        }

        /// <summary>
        /// 展开菜单栏
        /// </summary>
        public void expandMenu()
        {
            MenuExpandEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
