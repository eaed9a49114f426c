/*
 * Side menu control that hosts a local web page in a BaseBrowser and bridges it to the shell. On
 * load it registers the navigation bridge object and every JS bridge service with the page, then
 * subscribes to IPC messages and forwards each one into the page's messageService. Menu selections
 * from the page open a new tab through ViewContentManagerService. The expand state toggles the
 * width between 200 and 68 and is broadcast over IPC. All of this needs Option.CoreFolder; without
 * it the menu stays empty.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.Basic.Utils;
using IxsaRio.Browser.View;
using IxsaRio.Core.Extension;
using IxsaRio.Core.JsBridgeServices;
using IxsaRio.Core.Server;
using IxsaRio.IpcService;
using IxsaRio.IpcService.Interfaces;
using Infrastructure.Utils;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;

namespace IxsaRio.Core.View
{
    /// <summary>
    /// MainMenuView.xaml 的交互逻辑
    /// </summary>
    public partial class NavigationMenuView : UserControl
    {
        private BaseBrowser _baseBrowser;
        private NavigationBridgeService _navigationBridgeService;
        private IpcMainService _ipcService;
        /// <summary>
        /// Starts expanded, matching the 200 width set on load and the XAML, where only
        /// ExpendButton is visible.
        /// </summary>
        private bool _isExpend = true;
        public NavigationMenuView()
        {
            InitializeComponent();
            this.Loaded += NavigationMenuView_Loaded;
        }


        private void NavigationMenuView_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a core folder there is no page to load, so nothing is created and
            // _baseBrowser and _ipcService stay null.
            if (string.IsNullOrEmpty(Option.CoreFolder))
            {
                return;
            }
            var appConfigService = IoC.Get<IAppConfigService>();
            MainImage.Source = appConfigService.MainImage;
            // The page path is the core folder plus Navigetion/src/index.html, with the folder
            // name spelled exactly as on disk.
            var path = Path.Combine(Option.CoreFolder, "Navigetion", "src", "index.html");
            _baseBrowser = new BaseBrowser(path, false);
            Container.Children.Add(_baseBrowser);
            _navigationBridgeService = new NavigationBridgeService();
            //导航事件
            _navigationBridgeService.MenuItemSelectedChangedEvent += NavigationBridgeService_MenuItemSelectedChangedEvent;
            // The handler switches to the UI thread before touching layout and always forces the
            // expanded state, so this event can expand the menu but never collapse it.
            _navigationBridgeService.MenuExpandEvent += (s, m) =>
            {
                Dispatcher.Invoke(() =>
                {
                    _isExpend = true;
                    ExpendMenu(_isExpend);
                });
            };
            _baseBrowser.RegisterJsObject("navigetionSerivces", _navigationBridgeService,false);
            _ipcService = IoC.Get<IpcMainService>();
            // From here on, every message raised by the IPC service is pushed into the page.
            _ipcService.SendMessageEvent += IpcService_SendMessageEvent;
            this.Width = 200;
            InjectBridgeObject();
        }

        /// <summary>
        /// For each bridge service, a JSBridge attribute, when present, supplies the script name
        /// and the async flag; otherwise the class name is used and the object registers as async.
        /// Last, a pluginInfo object tells the page this plugin's id, its name and the message it
        /// takes part in.
        /// </summary>
        private void InjectBridgeObject()
        {
            var jsBridgeServices = JSbridgeManager.Instance.GetBridgeServices();
            if (jsBridgeServices!=null)
            {
                foreach (var item in jsBridgeServices)
                {
                    var jsBridgeAttribute = item.GetType().GetCustomAttributes(typeof(JSBridgeAttribute), false).FirstOrDefault() as JSBridgeAttribute;
                    var name = item.GetType().Name;
                    bool isAsync = true;
                    if (jsBridgeAttribute!=null)
                    {
                        name = jsBridgeAttribute.Name;
                        isAsync = jsBridgeAttribute.IsAsync;
                    }
                    _baseBrowser.RegisterJsObject(name, item, isAsync);
                }
            }
            _baseBrowser.RegisterJsObject("pluginInfo", new { id = "navigationMenu", name = "导航菜单", message = new string[] { "menu-expand-message" } }, false);
        }

        /// <summary>
        /// e.Content() is called inside the dispatcher call, so the tab's content is built on the
        /// UI thread.
        /// </summary>
        private void NavigationBridgeService_MenuItemSelectedChangedEvent(object sender, INavigationMenu e)
        {
            Dispatcher.Invoke(() =>
            {
                ViewContentManagerService.Instance.OpenNewTab(e.Content(), Visibility.Visible);
            });
        }

        #region 菜单栏展开和收起
        private void ExpandButtonHandler(object sender, RoutedEventArgs e)
        {
            _isExpend = !_isExpend;
            ExpendMenu(_isExpend);
        }
        /// <summary>
        /// Width 200 shows the full menu; 68 leaves a narrow strip with the other toggle button.
        /// Every change is broadcast as menu-expand-message carrying { isExpand }, once load has set
        /// the IPC service.
        /// </summary>
        private void ExpendMenu(bool isExpand)
        {
            if (_isExpend)
            {
                this.Width = 200;
                MainImage.Margin = new Thickness(0);
                ExpendButton.Visibility = Visibility.Visible;
                UnExpendButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.Width = 68;
                MainImage.Margin = new Thickness(0,0,10,0);
                ExpendButton.Visibility = Visibility.Collapsed;
                UnExpendButton.Visibility = Visibility.Visible;
            }
            _ipcService?.Send(new IpcMessage() { name = "menu-expand-message",args = new { isExpand } });
        }
        #endregion

        /// <summary>
        /// The name and the JSON args are embedded in single-quoted JavaScript literals, so both
        /// pass through EscapeScriptString first. The window.messageService guard keeps the script
        /// from failing before the page defines that object.
        /// </summary>
        private void IpcService_SendMessageEvent(object sender, IpcMessage e)
        {
            var name = EscapeScriptString(e.name);
            var data = EscapeScriptString(e.args.ToJson());
            var script = $"window.messageService.onMessage('{name}','{data}')";
            var webScript = "if(window['messageService']){"+ script + "}";
            _baseBrowser.ExecuteScriptAsync(webScript);
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped; in the other order, the backslash
        /// added in front of each quote would be doubled too. Example: it's\ becomes it\'s\\. Null
        /// passes through unchanged.
        /// </summary>
        private static string EscapeScriptString(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
