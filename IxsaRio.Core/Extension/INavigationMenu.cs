using IxsaRio.Model.Models;

namespace IxsaRio.Core.Extension
{
    /// <summary>
    /// 导航菜单项
    /// </summary>
    public interface INavigationMenu
    {
        WebPluginInfo PluginInfo { get; }

        bool IsStartPage { get; }

        IViewContent Content();
    }
}
