using IxsaRio.Basic;
using IxsaRio.Model.Models;
using IxsaRio.Model.Services;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IxsaRio.Core.Extension
{
    /// <summary>
    /// 导航菜单：核心目录 plugins.json 中当前用户可以打开的网页插件
    /// </summary>
    public sealed class NavigationManagerService
    {
        public static NavigationManagerService Instance { get; } = new NavigationManagerService();

        private readonly Dictionary<string, INavigationMenu> _menus = new Dictionary<string, INavigationMenu>();

        private NavigationManagerService()
        {
        }

        public List<INavigationMenu> GetMenuItems
        {
            get
            {
                var bindIds = IoC.Get<IGlobalConfigService>()?.UserInfo?.PluginBindIds ?? new List<string>();
                var plugins = JsonConvert.DeserializeObject<List<WebPluginInfo>>(File.ReadAllText(Path.Combine(Option.CoreFolder, "plugins.json")));
                lock (_menus)
                {
                    return plugins.Where(plugin => bindIds.Contains(plugin.Id))
                        .OrderBy(plugin => plugin.SortId)
                        .Select(plugin => _menus.TryGetValue(plugin.Id, out var menu) ? menu : _menus[plugin.Id] = new WebPluginMenu(plugin))
                        .ToList();
                }
            }
        }
    }
}
