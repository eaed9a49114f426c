using System.Windows;

namespace IxsaRio.Core
{
    /// <summary>
    /// 程序入口：由 Bootstrapper 启动，登录窗口为根窗口
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Bootstrapper().Start(e.Args);
        }
    }
}
