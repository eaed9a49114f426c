/*
 * Backs a dialog window that shows a web page at a given URL. The constructor creates a
 * BaseBrowser for the URL and exposes it as Content for the view. It then injects the bridge
 * object into that same browser, and finally sets the window icon from app config and the starting
 * window state. Each property setter raises a change notification only when the new value differs.
 */
using IxsaRio.Basic.Extensions;
using IxsaRio.Browser;
using IxsaRio.Browser.View;
using System.Windows;
using System.Windows.Media;

namespace IxsaRio.Core.ViewModel
{
    public class DialogCefWindowViewModel : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// Typed as object; here it holds the browser control itself, which the view displays.
        /// </summary>
        private object _content;
        /// <summary>
        /// Web内容
        /// </summary>
        public object Content
        {
            get => _content;
            set
            {
                if (Equals(_content, value))
                    return;
                _content = value;
                OnPropertyChanged(nameof(Content));
            }
        }
        private BaseBrowser _baseBrowser;
        /// <summary>
        /// Keeps a reference to the browser so that bridge injection targets the very instance
        /// shown as Content.
        /// </summary>
        private BaseBrowser BaseBrowser
        {
            get => _baseBrowser;
            set
            {
                if (Equals(_baseBrowser, value))
                    return;
                _baseBrowser = value;
                OnPropertyChanged(nameof(BaseBrowser));
            }
        }
        private ImageSource _icon;
        /// <summary>
        /// 图标
        /// </summary>
        public ImageSource Icon
        {
            get => _icon;
            set
            {
                if (Equals(_icon, value))
                    return;
                _icon = value;
                OnPropertyChanged(nameof(Icon));
            }
        }
        private WindowState _windowState;
        /// <summary>
        /// 窗口状态	
        /// </summary>
        public WindowState WindowState
        {
            get => _windowState;
            set
            {
                if (_windowState == value)
                    return;
                _windowState = value;
                OnPropertyChanged(nameof(WindowState));
            }
        }
        #endregion
        /// <summary>
        /// Resolved from the IoC container on every access, not cached.
        /// </summary>
        private IAppConfigService configService => Basic.IoC.Get<IAppConfigService>();

        public DialogCefWindowViewModel(Stylet.IWindowManager windowManager, string url, WindowState windowState = WindowState.Normal) : base(windowManager)
        {
            Initialize(url);
            Icon = configService.Logo;
            // Defaults to Normal unless the caller passes another state.
            WindowState = windowState;
        }

        private void Initialize(string url)
        {
            //浏览器界面
            BaseBrowser = new BaseBrowser(url, false);
            Content = BaseBrowser;
          
            // Runs after Content is set, so the bridge is attached to the displayed browser.
            BrowserExtend.InjectBridgeObject(BaseBrowser);
        }
    }
}
