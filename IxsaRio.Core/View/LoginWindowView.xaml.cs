/*
 * Code-behind for the login window. The constructor brands it from the app configuration service
 * with the icon, background image, logo and welcome text, and hides the protocol panel for all but
 * one app code. The handlers route the standard system window commands to this window and are
 * always enabled.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using Microsoft.Win32;
using Panuon.UI.Silver;
using Panuon.UI.Silver.Core;
using System.Web;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace IxsaRio.Core.View
{
    /// <summary>
    /// LoginWindowView.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindowView : Window
    {
        public LoginWindowView()
        {
            InitializeComponent();
            var appService = IoC.Get<IAppConfigService>();
            Icon = appService.Logo;
            ImageBrush brush = new ImageBrush() { ImageSource = appService.LoginImage };
            LogoImage.Source = appService.LogoImage;
            LoginText.Text = "欢迎使用" + appService.AppName;
            this.Background = brush;
            // Only one exact app code keeps the protocol panel visible; every other value, null
            // included, collapses it.
            if (appService.AppCode != "TaoBaoTieJiaSimple")
            {
                ProtocolStackPanel.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// CanExecute is always true, so buttons bound to these system commands are never disabled.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_Executed_Minimize(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void CommandBinding_Executed_Maximize(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        private void CommandBinding_Executed_Restore(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }

        private void CommandBinding_Executed_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }
    }
}
