using Infrastructure.Services.OpenService;
using Infrastructure.Services.OpenService.Interface;
using IxsaRio.Basic.Extensions;
using IxsaRio.Net.Interface;
using IxsaRio.Net.Service;

namespace IxsaRio.Net
{
    [Mono.Addins.Extension(typeof(IoCModule))]
    public class Module : IoCModule
    {
        protected override void Load()
        {
            Bind<IServiceExecute>().To<ServiceExecute>().InSingletonScope();
            Bind<IGatewayService>().To<GatewayService>().InSingletonScope();
            Bind<IOpenService>().To<OpenServiceClient>().InSingletonScope();
        }
    }
}
