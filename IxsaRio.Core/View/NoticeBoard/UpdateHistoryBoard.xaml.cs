/*
 * Window that shows the update history page in a browser on the Vue route for Update, with the
 * logo as its icon and a close button bound to the system close command. Unlike the register
 * board, this browser gets no bridge objects injected.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using IxsaRio.Basic.Utils;
using IxsaRio.Browser.View;
using Infrastructure.Utils;
using System.Windows;
using System.Windows.Input;

namespace IxsaRio.Core.View.NoticeBoard
{
    /// <summary>
    /// UpdateHistoryBoard.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateHistoryBoard : Window
    {
        private BaseBrowser _baseBrowser;
        private IAppConfigService configService => IoC.Get<IAppConfigService>();
        public UpdateHistoryBoard()
        {
            InitializeComponent();
            Icon = configService.Logo;
            TopMost();
            _baseBrowser = new BaseBrowser(NetworkConfig.GetVueRoute(NetworkConfig.Update), false);
            
            Container.Children.Add(_baseBrowser);
        }

        /// <summary>
        /// Always enabled, so the close button is never disabled.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CommandBinding_Executed_Close(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        /// <summary>
        /// Sets Topmost to true and then back to its previous value, leaving the flag as it was.
        /// </summary>
        private void TopMost()
        {
            var topMost = Topmost;
            Topmost = true;
            Topmost = topMost;
        }
    }
}
