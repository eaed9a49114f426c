/*
 * Backs the main window. The constructor creates the toolbar view model, records the current
 * version and sets a global flag marking that login and initialization are done; features that
 * check this flag run only after it is set. When the view loads, one tab is opened for each
 * navigation menu item.
 */
using IxsaRio.Core.Extension;
using IxsaRio.Core.Server;
using Stylet;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace IxsaRio.Core.ViewModel
{
    public class MainWindowViewModel : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// 工具栏ViewModel
        /// </summary>
        private ToolBarViewModel _toolView;
        public ToolBarViewModel ToolView
        {
            get => _toolView;
            set
            {
                if (Equals(_toolView, value))
                    return;
                _toolView = value;
                OnPropertyChanged(nameof(ToolView));
            }
        }

        private string _currentVersion;
        /// <summary>
        /// 当前版本
        /// </summary>
        public string CurrentVersion
        {
            get => _currentVersion;
            set
            {
                if (string.Equals(_currentVersion, value, System.StringComparison.Ordinal))
                    return; 
                _currentVersion = value;
                OnPropertyChanged(nameof(CurrentVersion));
            }
        }
        #endregion
        /// <summary>
        /// Sets IsLoginAndInitialize last, after the toolbar and version are ready.
        /// </summary>
        public MainWindowViewModel(IWindowManager windowManager) : base(windowManager)
        {
            //初始化工具栏
            ToolView = new ToolBarViewModel(windowManager);
            CurrentVersion = Basic.Option.Version;
            //是否登录并初始化、比如工具页监听控制等只能登录后才初始化、
            Basic.Option.IsLoginAndInitialize = true;
        }

        protected override void OnViewLoaded()
        {
            //初始化首页
            InitTabView();
            // The tab setup is started before the base handler, but its awaited delay lets the
            // base handler run first.
            base.OnViewLoaded();
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        private async void InitTabView()
        {
            // The delay makes the method return at once; the loop then resumes later on the UI
            // context.
            await Task.Delay(1);
            // OrderBy on a bool puts false before true, so start-page items open after the others.
            // ToList takes a snapshot before any tab is opened.
            foreach (var menu in NavigationManagerService.Instance.GetMenuItems.OrderBy(navigationMenu => navigationMenu.IsStartPage).ToList())
            {
                // Content() is called once for each menu item to build that tab's content.
                ViewContentManagerService.Instance.OpenNewNullTab(menu.Content());
            }
        }
    }
}
