/*
 * Registers the model layer's database and configuration services with the IoC container, each in
 * singleton scope.
 */
using IxsaRio.Basic.Extensions;
using IxsaRio.Model.Services;
namespace IxsaRio.Model
{
    [Mono.Addins.Extension(typeof(IoCModule))]
    public class Module : IoCModule
    {
        protected override void Load()
        {
            Bind<ITbAddressDataBaseOptionService>().To<TbAddressDataBaseOptionService>().InSingletonScope();
            Bind<IDataBaseOptionService>().To<DataBaseOptionServiceService>().InSingletonScope();
            // Global and user configuration interfaces both resolve to the same ConfigSerivce
            // implementation class.
            Bind<IGlobalConfigService>().To<ConfigSerivce>().InSingletonScope();
            Bind<IUserConfigService>().To<ConfigSerivce>().InSingletonScope();
        }
    }
}
