using IxsaRio.Basic;
using IxsaRio.Core;
using IxsaRio.Core.Initialize;
using IxsaRio.Model.Models;
using StyletIoC;
using System.Collections.Generic;

namespace IxsaRio.Tests
{
    /// <summary>
    /// Starts the program once as App does: options, settings and add-ins, then the container that
    /// Bootstrapper.ConfigureIoC builds from the add-in modules, behind IoC; Login runs the per-user start.
    /// </summary>
    internal static class ProgramStart
    {
        private static readonly object Sync = new object();
        private static IContainer container;

        public static IContainer Container
        {
            get
            {
                lock (Sync)
                {
                    if (container == null)
                    {
                        Starter.StartBeforeInitialize();
                        container = new TestBootstrapper().Build();
                    }
                    IoC.Container = container;
                    return container;
                }
            }
        }

        public static UserInfo Login(params string[] pluginBindIds)
        {
            var user = new UserInfo { userName = "program-user", muid = 42, PluginBindIds = new List<string>(pluginBindIds) };
            IoC.Container = Container;
            InitializeConfig.Initialize(user);
            return user;
        }

        private class TestBootstrapper : Bootstrapper
        {
            public IContainer Build()
            {
                var builder = new StyletIoCBuilder();
                builder.Assemblies.Add(typeof(Bootstrapper).Assembly);
                ConfigureIoC(builder);
                return builder.BuildContainer();
            }
        }
    }
}
