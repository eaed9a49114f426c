using IxsaRio.Basic.Extensions;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.CommonModule.Extension;
using IxsaRio.Core.Extension;
using IxsaRio.Core.JsBridgeServices;
using IxsaRio.Core.ViewModel;
using IxsaRio.IpcService;
using IxsaRio.IpcService.Interfaces;
using IxsaRio.Model.DBModels;
using IxsaRio.Model.Services;
using IxsaRio.Net.Interface;
using Infrastructure.Services.OpenService.Interface;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace IxsaRio.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void StartDiscoversEveryBridgeAndModuleAndTheContainerResolvesTheServices()
        {
            var container = ProgramStart.Container;
            var bridges = JSbridgeManager.Instance;
            Assert.NotNull(bridges.GetService<AliyunOSSBridgeService>());
            Assert.NotNull(bridges.GetService<CollectBridgeService>());
            Assert.NotNull(bridges.GetService<BaseUtilBridgeService>());
            Assert.NotNull(bridges.GetService<CloudLogBridgeService>());
            Assert.NotNull(bridges.GetService<CommodityBridgeService>());
            Assert.Equal(6, bridges.GetBridgeServices().Count);

            var modules = IoCModuleManager.Instance.GetModules().Select(m => m.GetType().Assembly.GetName().Name).OrderBy(n => n);
            Assert.Equal(new[] { "IxsaRio.CommonModule", "IxsaRio.Core", "IxsaRio.IpcService", "IxsaRio.Model", "IxsaRio.Net" }, modules);

            Assert.Same(bridges.GetService<IpcMain>(), container.Get<IpcMainService>());
            Assert.IsType<ConfigSerivce>(container.Get<IGlobalConfigService>());
            Assert.IsType<ConfigSerivce>(container.Get<IUserConfigService>());
            Assert.NotNull(container.Get<ITbAddressDataBaseOptionService>());
            Assert.NotNull(container.Get<IServiceExecute>());
            Assert.NotNull(container.Get<IGatewayService>());
            Assert.NotNull(container.Get<IOpenService>());
            Assert.Null(Basic.IoC.Get<IComparable>());
        }

        [Fact]
        public void UserDatabaseHasTheTablesOfTheAddinsAndKeepsRowsWithTheirTimes()
        {
            ProgramStart.Login();
            var db = ProgramStart.Container.Get<IDataBaseOptionService>();
            var order = new NoUploadShotOrderInfo { OwerSystemOrderSN = "SN-" + Guid.NewGuid(), OrderMoney = 12.5M };

            Assert.True(db.Add(order));
            var stored = db.Query<NoUploadShotOrderInfo>(o => o.OwerSystemOrderSN == order.OwerSystemOrderSN).Single();
            Assert.Equal(12.5M, stored.OrderMoney);
            Assert.True(stored.CreateTime > 0 && stored.CreateTime == stored.UpdateTime);

            stored.ShotStatus = 3;
            Assert.True(db.Update(stored));
            Assert.Equal(3, db.Query<NoUploadShotOrderInfo>(o => o.Id == stored.Id).Single().ShotStatus);
            Assert.True(db.Add(new ConfigModel { Name = "table-of-an-addin", Value = "1" }));

            Assert.True(db.Delete(stored));
            Assert.Empty(db.Query<NoUploadShotOrderInfo>(o => o.Id == stored.Id));
        }

        [Fact]
        public void LoginSavesTheAccountsPasswordOnlyWhenAskedToRememberIt()
        {
            // The view model's constructor reads IAppConfigService, which does not load under Mono.
            var config = ProgramStart.Container.Get<IGlobalConfigService>();
            config.Initialize(Basic.Option.ConfigPath);
            foreach (var remember in new[] { true, false })
            {
                var login = (LoginWindowViewModel)FormatterServices.GetUninitializedObject(typeof(LoginWindowViewModel));
                login.AccountInfo = new HistoryLoginAccount();
                login.UserName = "test_user01";
                login.Password = "Passw0rd!23";
                login.IsRemember = remember;
                typeof(LoginWindowViewModel).GetMethod("SaveUserInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(login, null);
                Assert.Equal(remember ? "Passw0rd!23" : null, config.GetValue<HistoryLoginAccount>("HistoryAccount").LastAccount.Password);
            }
        }

        [Fact]
        public void IpcMessageReachesSubscriberWithItsSendTime()
        {
            var ipc = ProgramStart.Container.Get<IpcMainService>();
            IpcMessage received = null;
            EventHandler<IpcMessage> handler = (s, m) => received = m;
            ipc.SendMessageEvent += handler;
            ipc.Send(new IpcMessage { name = "menu-expand-message", args = new { isExpand = true } });
            ipc.SendMessageEvent -= handler;

            Assert.Equal("menu-expand-message", received.name);
            Assert.True(DateTime.Now - DateTime.Parse(received.sendTime) < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void NavigationGivesTheUsersPluginsAndRaisesTheSelectedOne()
        {
            ProgramStart.Login("start-page");
            var navigation = new NavigationBridgeService();
            INavigationMenu selected = null;
            var expanded = false;
            navigation.MenuItemSelectedChangedEvent += (s, menu) => selected = menu;
            navigation.MenuExpandEvent += (s, e) => expanded = true;

            Assert.Contains("\"id\":\"start-page\"", navigation.getMenuItems());
            Assert.True(navigation.selectMenuItem("start-page"));
            Assert.True(selected.IsStartPage);
            Assert.Same(selected.Content(), NavigationManagerService.Instance.GetMenuItems.Single().Content());
            Assert.False(navigation.selectMenuItem("not-bound"));
            navigation.expandMenu();
            Assert.True(expanded);

            ProgramStart.Login();
            Assert.Equal("[]", navigation.getMenuItems());
        }
    }
}
