/*
 * Code-behind for the maximized main shell window. The constructor brands the window and tray icon
 * from the app configuration service, hands the tab control to ViewContentManagerService so other
 * views can open tabs in it, and makes this window the application's main window. The maximize and
 * restore buttons are swapped so that only the one that applies is visible, both on size change
 * and after the commands run. Closing asks the user whether to exit, which first broadcasts an
 * application-close IPC message, or to keep running minimized and hidden from the taskbar.
 */
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using IxsaRio.Core.Server;
using IxsaRio.IpcService;
using IxsaRio.IpcService.Interfaces;
using Hardcodet.Wpf.TaskbarNotification;
using Panuon.UI.Silver;
using Panuon.UI.Silver.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxsaRio.Core.View
{
    /// <summary>
    /// MainWindowView.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindowView : Window
    {
        /// <summary>
        /// The tray icon is declared as a window resource and fetched by key in the constructor.
        /// </summary>
        private TaskbarIcon _taskbar;

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private IAppConfigService configService => IoC.Get<IAppConfigService>();

        public MainWindowView()
        {
            InitializeComponent();

            _taskbar =(TaskbarIcon)this.FindResource("Taskbar");
            _taskbar.ToolTipText = configService.AppName;
            _taskbar.Icon = configService.Icon;
            this.Icon = configService.Logo;
            MainLongImage.Source = configService.MainLongImage;
            ViewContentManagerService.Instance.Initialize(MainViewContainer);
            WindowState = WindowState.Maximized;
            Application.Current.MainWindow = this;
        }

        /// <summary>
        /// A minimized state matches neither branch, so the buttons keep whatever state they last
        /// had.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (WindowState.Maximized == this.WindowState)
            {
                this.Maximize.Visibility = Visibility.Collapsed;
                this.Restore.Visibility = Visibility.Visible;
            }
            if (WindowState.Normal == this.WindowState)
            {
                this.Maximize.Visibility = Visibility.Visible;
                this.Restore.Visibility = Visibility.Collapsed;
            }
        }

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
            this.Maximize.Visibility = Visibility.Collapsed;
            this.Restore.Visibility = Visibility.Visible;
        }

        private void CommandBinding_Executed_Restore(object sender, ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
            this.Maximize.Visibility = Visibility.Visible;
            this.Restore.Visibility = Visibility.Collapsed;
        }

        private void CommandBinding_Executed_Close(object sender, ExecutedRoutedEventArgs e)
        {
            var result = MessageBoxX.Show("您点击了退出，是否直接退出程序?", "提示", owner: null, MessageBoxButton.YesNo, new MessageBoxXConfigurations() { ButtonBrush = configService.PrimaryColor.ToColor().ToBrush() });
            if (result == MessageBoxResult.Yes)
            {
                // The close message goes out only when the user chooses to exit.
                IpcMainService ipc = IoC.Get<IpcMainService>();
                ipc?.Send(new IpcMessage() { name = "application-close", isGlobal = true });
                SystemCommands.CloseWindow(this);
            }
            else
            {               
                // Choosing No hides the window to the tray: it is minimized and removed from the
                // taskbar while the tray icon stays.
                WindowState = WindowState.Minimized;
                ShowInTaskbar = false;
            }          
        }
    }
}
