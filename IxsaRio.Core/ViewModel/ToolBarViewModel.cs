/*
 * Handles the main window's toolbar actions. It opens the settings and subscriber-center pages in
 * browser dialogs, and opens the support chat and the download page in the default browser. It
 * also checks for updates, shows update history and confirms exit. UserInfo is read once from the
 * global config at construction, so it holds the user record set during login. Dialog view models
 * take the same window manager this instance was given.
 */
using AutoUpdater.Services;
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using IxsaRio.Core.View.NoticeBoard;
using IxsaRio.Model.Models;
using IxsaRio.Model.Services;
using Panuon.UI.Silver;
using Stylet;
using System.Diagnostics;
using System.Net;
using System.Windows;

namespace IxsaRio.Core.ViewModel
{
    public class ToolBarViewModel : BaseViewModel
    {
        #region 属性
        private UserInfo _userInfo;
        /// <summary>
        /// 当前用户信息
        /// </summary>
        public UserInfo UserInfo
        {
            get => _userInfo;
            set
            {
                if (Equals(_userInfo, value))
                    return;
                _userInfo = value;
                OnPropertyChanged(nameof(UserInfo));
            }
        }
        #endregion
        private IAppConfigService configService => Basic.IoC.Get<IAppConfigService>();

        public ToolBarViewModel(IWindowManager windowManager) : base(windowManager)
        {
            WindowManager = windowManager;
            // The null-conditional yields a null UserInfo if the service resolves to null.
            UserInfo = Basic.IoC.Get<IGlobalConfigService>()?.UserInfo;
        }

        /// <summary>
        /// 消息
        /// </summary>
        public void MessageCommand()
        {

        }
        /// <summary>
        /// 设置
        /// </summary>
        public void SettingCommand()
        {
            string request = NetworkConfig.GetVueRoute(NetworkConfig.RegisterGlobalSetting);
            // Uses the dialog's default Normal window state and shows it modally.
            DialogCefWindowViewModel view = new DialogCefWindowViewModel(WindowManager, request);
            ShowDialog(view);
        }

        /// <summary>
        /// 客服
        /// </summary>
        public void CustomerCommand()
        {
            // The customer id is muid followed by the literal text "100", so a muid of 42 gives
            // u_cust_id=42100; the user name is URL-encoded.
            string url = "https://tb.53kf.com/code/client/YOUR_53KF_CLIENT_ID/2?" +
                $"u_cust_id={UserInfo.muid}100" + $"&u_cust_name={WebUtility.UrlEncode(UserInfo.userName)}" + "&custom_channel=damai";
            Process.Start(url);
        }
		
		/// <summary>
        ///  更新检测
        /// </summary>
        public async void UpdateCommand()
        {
            // Checks with an empty user name; a null result means no update, and only that case
            // shows a message here.
            var update = await AutoUpdaterService.Instance.CheckUpdate("", Basic.Option.Version);
            if (update == null)
            {
                MessageBoxX.Show("当前版本已是最新", "提示", Application.Current.MainWindow, MessageBoxButton.OK, new Panuon.UI.Silver.Core.MessageBoxXConfigurations
                {
                    MessageBoxStyle = MessageBoxStyle.ConsoleStyle,
                    ButtonBrush = Panuon.UI.Silver.Extension.ToBrush(Panuon.UI.Silver.Extension.ToColor(configService.PrimaryColor)),
                });
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        public void ExitCommand()
        {
            // Custom Yes and No labels; only Yes shuts the application down.
            if (MessageBoxX.Show("是否退出应用？", "提示", Application.Current.MainWindow, MessageBoxButton.YesNo, new Panuon.UI.Silver.Core.MessageBoxXConfigurations
            {
                MessageBoxStyle = MessageBoxStyle.ConsoleStyle,
                YesButton ="是的",
                NoButton="取消",
                ButtonBrush = Panuon.UI.Silver.Extension.ToBrush(Panuon.UI.Silver.Extension.ToColor(configService.PrimaryColor)),
            }) == MessageBoxResult.Yes)
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// 下载
        /// </summary>
        public void DownloadCommand()
        {
            // Opens a fixed download address in the default browser.
            Process.Start("http://downloads.example/downloadSignUrl?appKey=YOUR_APP_KEY");
        }

        /// <summary>
        /// 开启订阅
        /// </summary>
        public void ShowSubscriberCenterCommand()
        {
            string request = NetworkConfig.GetVueRoute(NetworkConfig.SubscriberCenter);
            // Like SettingCommand, this shows a modal browser dialog for a page route.
            DialogCefWindowViewModel view = new DialogCefWindowViewModel(WindowManager, request);
            ShowDialog(view);
        }

        /// <summary>
        /// 更新历史
        /// </summary>
        public void HistoryCommand()
        {
            // Shown modally; the handler returns after the board closes.
            UpdateHistoryBoard board = new UpdateHistoryBoard();
            board.ShowDialog();
        }
    }
}
