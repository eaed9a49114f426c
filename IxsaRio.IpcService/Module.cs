using IxsaRio.Basic.Extensions;
using IxsaRio.Basic.Extensions.JSBridgeExtension;
using IxsaRio.IpcService.Interfaces;
using Mono.Addins;

namespace IxsaRio.IpcService
{
    [Extension(typeof(IoCModule))]
    public class Module : IoCModule
    {
        /// <summary>
        /// 加载事件
        /// </summary>
        protected override void Load()
        {
            IpcMainService service = JSbridgeManager.Instance.GetService<IpcMainService>();
            Bind<IpcMainService>().ToInstance(service);

        }
    }
}
