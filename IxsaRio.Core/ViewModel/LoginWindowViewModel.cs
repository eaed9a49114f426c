/*
 * Drives the login window. It loads remembered accounts from the global config store, validates
 * input, and signs in through the open service. It then fetches menu permissions and, on success,
 * opens the main window and closes itself. The account history in AccountInfo is written under
 * HistoryAccountKey whenever an account is saved or deleted. An update check runs once at
 * construction with no user name, and again on each login attempt with the name. After a
 * successful login, a background task polls the gateway, saves the account and initializes
 * plugins, while the UI moves on to the main window.
 */
using AutoUpdater.Models;
using AutoUpdater.Services;
using IxsaRio.Basic;
using IxsaRio.Basic.Extensions;
using IxsaRio.Core.Initialize;
using IxsaRio.Core.View.NoticeBoard;
using IxsaRio.Model.DBModels;
using IxsaRio.Model.Models;
using IxsaRio.Model.Services;
using IxsaRio.Net;
using IxsaRio.Net.Interface;
using IxsaRio.Net.Protocols.Plugins;
using IxsaRio.Net.Routes;
using Infrastructure;
using Infrastructure.Models.Responses.OpenService;
using Infrastructure.Services.OpenService;
using Infrastructure.Services.OpenService.Interface;
using Newtonsoft.Json;
using Panuon.UI.Silver;
using Stylet;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace IxsaRio.Core.ViewModel
{
    public class LoginWindowViewModel : BaseViewModel
    {
        #region 属性
        /// <summary>
        /// 账户类型：true 主账号，false 子账号
        /// </summary>
        private bool _isMain = true;
        /// <summary>
        /// Sent in the login request as type "1" when true and "2" when false.
        /// </summary>
        public bool IsMain
        {
            get => _isMain;
            set
            {
                if (_isMain == value)
                    return;
                _isMain = value;
                OnPropertyChanged(nameof(IsMain));
            }
        }

        private string _userName;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get => _userName;
            set
            {
                if (string.Equals(_userName, value, StringComparison.Ordinal))
                    return; 
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        private string _password;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal))
                    return; 
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        private bool _isRemember;
        /// <summary>
        /// 是否记住账号密码
        /// </summary>
        public bool IsRemember
        {
            get => _isRemember;
            set
            {
                if (_isRemember == value)
                    return; 
                _isRemember = value;
                OnPropertyChanged(nameof(IsRemember));
            }
        }
        /// <summary>
        /// 是否阅读了用户协议
        /// </summary>
        private bool _isReadUserProtocol = true;
        /// <summary>
        /// Starts true and SetAccount sets it back to true; CheckLoginInfo enforces it for only one
        /// app code.
        /// </summary>
        public bool IsReadUserProtocol
        {
            get => _isReadUserProtocol;
            set
            {
                if (_isReadUserProtocol == value)
                    return; 
                _isReadUserProtocol = value;
                OnPropertyChanged(nameof(IsReadUserProtocol));
            }
        }
        /// <summary>
        /// 是否打开账户选择列表
        /// </summary>
        private bool _isOpenAccountList;
        public bool IsOpenAccountList
        {
            get => _isOpenAccountList;
            set
            {
                if (_isOpenAccountList == value)
                    return; 
                _isOpenAccountList = value;
                OnPropertyChanged(nameof(IsOpenAccountList));
            }
        }

        private string _versionInfo;

        public string VersionInfo
        {
            get => _versionInfo;
            set
            {
                if (string.Equals(_versionInfo, value, StringComparison.Ordinal))
                    return; 
                _versionInfo = value;
                OnPropertyChanged(nameof(VersionInfo));
            }
        }

        private HistoryLoginAccount _accountInfo;
        /// <summary>
        /// 账户信息
        /// </summary>
        public HistoryLoginAccount AccountInfo
        {
            get => _accountInfo;
            set
            {
                if (Equals(_accountInfo, value))
                    return; 
                _accountInfo = value;
                OnPropertyChanged(nameof(AccountInfo));
            }
        }

        /// <summary>
        /// Key under which the account history is read from and written to the global config.
        /// </summary>
        private const string HistoryAccountKey = "HistoryAccount";
        #endregion
        /// <summary>
        /// These services are resolved from the IoC container on every access.
        /// </summary>
        private IAppConfigService configService => Basic.IoC.Get<IAppConfigService>();
        private IGlobalConfigService globalConfigService => Basic.IoC.Get<IGlobalConfigService>();
        private IGatewayService gatewayServices => Basic.IoC.Get<IGatewayService>();

        /// <summary>
        /// Initialize must run before CheckUpgrade, because it initializes the config and fills the
        /// form from the last account.
        /// </summary>
        public LoginWindowViewModel(IWindowManager windowManager) : base(windowManager)
        {
            WindowManager = windowManager;
            Initialize();
            CheckUpgrade();
        }

        /// <summary>
        /// 登录指令
        /// </summary>
        public async void LoginCmd()
        {
            //验证登录信息
            string message = CheckLoginInfo();
            // A non-empty message means validation failed; the login request is never sent.
            if (!string.IsNullOrWhiteSpace(message))
            {
                MessageBoxX.Show(message, "警告", null, MessageBoxButton.OK, new Panuon.UI.Silver.Core.MessageBoxXConfigurations
                {
                    ButtonBrush = Panuon.UI.Silver.Extension.ToBrush(Panuon.UI.Silver.Extension.ToColor(configService.PrimaryColor)),
                });
                return;
            }

            // Gives the global config a user record holding only the name before the server
            // answers; this partial record stays set even if login fails.
            globalConfigService.UserInfo = new UserInfo
            {
                userName = UserName,
            };

            // Loading is cleared at the end of the method after either branch.
            Loading = true;

            //检查更新
            CheckUpgrade(UserName);

            var request = new
            {
                username = UserName,
                password = Password,
                type = IsMain ? "1" : "2",
                app_id = NetworkConfig.OpenAppId,
            };

            //初始化开放服务
            Basic.IoC.Get<IOpenService>().Init(new AppConfig
            {
                AppCode = configService.AppCode,
                UseName = UserName,
                Version = Basic.Option.Version,
                ClientId = NetworkConfig.OpenClientId,
                ClientSecret = NetworkConfig.OpenClientSecret,
            });

            // The open service was initialized just above with the app code, user name, version
            // and client credentials, so this post carries them.
            var loginOpenResponse = await Basic.IoC.Get<IOpenService>().OpenPostAsync<UserLoginOpenResponse>(ApiRoutes.OpenLogin, JsonConvert.SerializeObject(request));
            // Passes the login token to the service executor so the menu request is authorized;
            // the token is null when the response has no Data.
            Basic.IoC.Get<IServiceExecute>().Reset(loginOpenResponse.Data?.Token);
            //请求菜单访问权限 请求播报任务权限 开通的插件权限
            var menuAccessResponse = await Basic.IoC.Get<IServiceExecute>().ExecuteAsyncTry<GetMenuAccessResponse>(new GetMenuAccessService()) ?? new GetMenuAccessResponse()
            {
                Code = 201,
                Message = "请求异常"
            };

            if (loginOpenResponse.Code == 200 && menuAccessResponse.Code == 200)
            {
                // The server's user object is converted to UserInfo by a JSON round trip, then the
                // plugin bind IDs from the menu response are attached.
                var user = JsonConvert.DeserializeObject<UserInfo>(JsonConvert.SerializeObject(loginOpenResponse.Data.UserInfo));
                user.PluginBindIds = menuAccessResponse.PluginBindIds;
                //初始化 Initialize/InitializeConfig/InitializeIoc
                InitializeConfig.Initialize(user);

                //开启服务 轮询
                Task.Factory.StartNew(() =>
                {
                    // Runs on a background task; the main window opens without waiting for
                    // polling, account saving or plugin setup.
                    gatewayServices.Polling();
                    //保存账户
                    SaveUserInfo();
                    //插件初始化
                    Basic.Extensions.JSBridgeExtension.JSbridgeManager.Instance.PluginInitialize();
                });

                // Opens the main window and then closes this login window.
                ShowMainWindow();
            }
            else
            {
                // A login failure takes precedence over a menu failure; the text comes from Msg
                // for login and from Message for the menu.
                string errorMsg = "";
                if (loginOpenResponse.Code != 200)
                {
                    errorMsg = loginOpenResponse.Msg;
                }
                else if (menuAccessResponse.Code != 200)
                {
                    errorMsg = menuAccessResponse.Message;
                }
                MessageBoxX.Show(errorMsg, "警告", null, MessageBoxButton.OK, new Panuon.UI.Silver.Core.MessageBoxXConfigurations
                {
                    ButtonBrush = Panuon.UI.Silver.Extension.ToBrush(Panuon.UI.Silver.Extension.ToColor(configService.PrimaryColor)),
                });
            }
            Loading = false;
        }

        /// <summary>
        /// 选择账户类型Handler
        /// </summary>
        public void SelectedAccountTypeHandler(object sender, EventArgs args)
        {
            // A tag of "Main" selects the main account; any other or missing tag selects the
            // sub-account.
            if (sender is FrameworkElement element)
            {
                var tag = element.Tag?.ToString();
                IsMain = tag == "Main";
            }
        }

        /// <summary>
        /// 用户协议点击Handler
        /// </summary>
        public void UserProtocolClickHandler()
        {
            // Opens the agreement page through the shell, normally in the default browser.
            Process.Start(NetworkConfig.GetVueRoute(NetworkConfig.UserAgreement));
        }

        /// <summary>
        /// 隐私政策点击Handler
        /// </summary>
        public void UserPrivacyProtocolClickHandler()
        {
            Process.Start(NetworkConfig.GetVueRoute(NetworkConfig.PrivacyAgreement));
        }

        /// <summary>
        /// 注册用户
        /// </summary>
        public void UserRegisterClickHandler()
        {
            // Shown modally, so this handler returns only after the board closes.
            RegisterBoard board = new RegisterBoard();
            board.ShowDialog();
        }

        /// <summary>
        /// 展示历史账户操作
        /// </summary>
        public void ShowHistoryAccountHandler()
        {
            IsOpenAccountList = true;
        }

        /// <summary>
        /// 账户选择改变Handler
        /// </summary>
        public void AccountSelectionChangedHandler(object sender, EventArgs args)
        {
            // A null selection reaches SetAccount, which ignores it; the list closes either way.
            var account = (sender as ListBox)?.SelectedItem as Account;
            SetAccount(account);
            IsOpenAccountList = false;
        }

        /// <summary>
        /// 删除账户
        /// </summary>
        public void DeleteAccountCmd(Account account)
        {
            // When the deleted account matches the current name and password, the form switches to
            // the first remaining account, or to an empty Account if none remain. The history is
            // saved in both cases.
            AccountInfo.Accounts.Remove(account);
            if (account.UserName == UserName && account.Password == Password)
            {    //更新最新账户
                AccountInfo.LastAccount = AccountInfo.Accounts.Any() ? AccountInfo.Accounts[0] : new Account();
                SetAccount(AccountInfo.LastAccount);
            }

            globalConfigService.Update(HistoryAccountKey, AccountInfo);
        }

        /// <summary>
        /// 保存用户账户
        /// </summary>
        private void SaveUserInfo()
        {
            // The password is stored only when remember is on; otherwise it is saved as null.
            Account account = new Account
            {
                IsReadUserProtocol = true,
                IsRemember = IsRemember,
                Password = IsRemember ? Password : null,
                UserName = UserName
            };

            // Any older entry with the same user name is removed first, so each name appears once
            // and the newest entry is added last.
            if (AccountInfo.Accounts == null)
            {
                AccountInfo.Accounts = new BindableCollection<Account> { account };
            }
            else
            {
                var oldAccount = AccountInfo.Accounts.FirstOrDefault(n => n.UserName == account.UserName);
                if (oldAccount != null)
                {
                    AccountInfo.Accounts.Remove(oldAccount);
                }
                AccountInfo.Accounts.Add(account);
            }

            // The last account is used to prefill the form on the next start.
            AccountInfo.LastAccount = account;
            globalConfigService.Update(HistoryAccountKey, AccountInfo);
        }

        private void Initialize()
        {
            // The config must be loaded from its path before the history can be read from it.
            globalConfigService.Initialize(Basic.Option.ConfigPath);
            VersionInfo = Basic.Option.Version;
            // Falls back to an empty history when nothing is stored under the key.
            AccountInfo = globalConfigService.GetValue<HistoryLoginAccount>(HistoryAccountKey) ?? new HistoryLoginAccount();
            SetAccount(AccountInfo.LastAccount);
        }

        /// <summary>
        /// 设置账户
        /// </summary>
        private void SetAccount(Account account)
        {
            // A null account leaves the current fields unchanged.
            if (account == null)
                return;
            UserName = account.UserName;
            IsRemember = account.IsRemember;
            // The password is filled only when the account was saved with remember on.
            Password = IsRemember ? account.Password : null;
            IsReadUserProtocol = true;
        }

        /// <summary>
        /// 验证登录信息
        /// </summary>
        private string CheckLoginInfo()
        {
            if (string.IsNullOrWhiteSpace(UserName))
                return "请输入正确的用户名";
            // For example, an 8-character password is rejected; at least 9 characters are needed.
            if (string.IsNullOrWhiteSpace(Password) || Password.Length < 9)
                return "请输入正确的密码,密码长度不能小于9位数";
            // The agreement check applies only when the app code equals this one value.
            if (!IsReadUserProtocol && configService.AppCode == "TaoBaoTieJiaSimple")
                return "请您阅读并同意用户协议和隐私政策";

            return null;
        }

        /// <summary>
        /// 展示主窗口
        /// </summary>
        private void ShowMainWindow()
        {
            // The new window is shown before this one closes.
            var mainWindow = new MainWindowViewModel(WindowManager);
            ShowWindow(mainWindow);
            Close();
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        private async void CheckUpgrade(string username="")
        {
            // Sets the updater's global endpoint before the updater is initialized.
            ApiRouter.ServerEndpoint = NetworkConfig.UpdateRoute;
            AutoUpdaterService.Instance.Initialize("大麦助手", "damaizhushou", NetworkConfig.UpdateKey, new UpdateConfig
            {
                IsClearFile = false,
                iconPath = configService.IconPath,
                ThemeColor = configService.PrimaryColor,
                IsNeedCompress = true,
                IsShowCarouselImg = true,
            });

            // Usage is reported only when a user name is given, that is on the login path and not
            // at construction.
            if(!string.IsNullOrEmpty(username))
                await AutoUpdaterService.Instance.Reported(username, Basic.Option.Version);

            // The update check runs in both cases, with an empty name at construction.
            await AutoUpdaterService.Instance.CheckUpdate(username, Basic.Option.Version);
        }
    }
}
