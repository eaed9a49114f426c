/*
 * Window that shows the registration purchase page. The constructor sets the icon and toggles
 * Topmost, then builds a browser on the Vue route for RegisterPurchase, injects the bridge objects
 * into it and places it in the container grid.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Utils;
using IxsaRio.Browser;
using IxsaRio.Browser.View;
using Infrastructure;
using System.Windows;
using IxsaRio.Basic.Extensions;
using System.Windows.Controls;
using IxsaRio.Basic.Extensions.JSBridgeExtension;

namespace IxsaRio.Core.View.NoticeBoard
{
    /// <summary>
    /// RegisterBoard.xaml 的交互逻辑
    /// </summary>
    public partial class RegisterBoard : Window
    {
        private BaseBrowser _baseBrowser;
        private IAppConfigService configService => IoC.Get<IAppConfigService>();
        public RegisterBoard()
        {
            InitializeComponent();
            Icon = configService.Logo;
            TopMost();
            _baseBrowser = new BaseBrowser(NetworkConfig.GetVueRoute(NetworkConfig.RegisterPurchase), false);
            _baseBrowser.InjectBridgeObject();
            Container.Children.Add(_baseBrowser);
        }

        /// <summary>
        /// Sets Topmost to true and then back to its previous value, so the flag ends up unchanged.
        /// </summary>
        private void TopMost()
        {
            var topMost = Topmost;
            Topmost = true;
            Topmost = topMost;
        }
    }
}
