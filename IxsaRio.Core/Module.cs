using IxsaRio.Basic.Extensions;

namespace IxsaRio.Core
{
    [Mono.Addins.Extension(typeof(IoCModule))]
    public class Module : IoCModule
    {
        protected override void Load()
        {
            Bind<IAppConfigService>().To<AppConfigService>().InSingletonScope();
        }
    }
}
