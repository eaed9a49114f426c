/*
 * Stylet bootstrapper whose root view model is the login window. Before the standard IoC setup
 * runs, it adds the assembly of every add-in view model type so StyletIoC scans it, then adds any
 * modules the module manager returns.
 */
using IxsaRio.Core.Extension;
using IxsaRio.Core.ViewModel;
using IxsaRio.Basic.Extensions;
using StyletIoC;
using System.Reflection;

namespace IxsaRio.Core
{
    public class Bootstrapper : Stylet.Bootstrapper<LoginWindowViewModel>
    {
        protected override void OnStart()
        {
            Starter.StartBeforeInitialize();
        }

        protected override void ConfigureIoC(IStyletIoCBuilder builder)
        {
            foreach (IViewModel item in ViewModelManager.Instance.GetViewModels())
            {
                builder.Assemblies.Add(Assembly.GetAssembly(item.Type));
            }
            IoCModuleManager.Instance.GetModules()?.ForEach(builder.AddModule);
            base.ConfigureIoC(builder);
        }

        protected override void Configure()
        {
            Basic.IoC.Container = Container;
            Starter.StartAfterInitialize();
        }
    }
}
