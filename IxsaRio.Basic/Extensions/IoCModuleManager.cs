using System.Collections.Generic;
using System.Linq;

namespace IxsaRio.Basic.Extensions
{
    /// <summary>
    /// IoC 模块管理对象
    /// </summary>
    public sealed class IoCModuleManager : BaseAddinManager<IoCModule>
    {
        public static IoCModuleManager Instance { get; private set; }

        static IoCModuleManager()
        {
            Instance = new IoCModuleManager();
        }

        private IoCModuleManager()
        {
            Initialize();
        }

        public List<IoCModule> GetModules()
        {
            return Addins.ToList();
        }
    }
}
