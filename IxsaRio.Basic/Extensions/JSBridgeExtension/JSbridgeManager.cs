/*
 * Holds one shared manager for IJSBridgeService add-ins, created once by the static constructor,
 * which calls Initialize during construction. Callers can list the services, fetch the first one
 * of a given type, or call PluginInitialize to run each service's Initialize.
 */
using Mono.Addins;
using System.Collections.Generic;
using System.Linq;

namespace IxsaRio.Basic.Extensions.JSBridgeExtension
{
    /// <summary>
    /// 桥接管理对象
    /// </summary>
    public sealed class JSbridgeManager : BaseAddinManager<IJSBridgeService>
    {
        /// <summary>
        /// jS桥接管理对象单实例
        /// </summary>
        public static JSbridgeManager Instance { get; private set; }

        static JSbridgeManager()
        {
            Instance = new JSbridgeManager();
        }

        /// <summary>
        /// 插件管理构造函数
        /// </summary>
        private JSbridgeManager() {
            Initialize();
        }

        /// <summary>
        /// 获取插件提供的功能集
        /// </summary>
        public List<IJSBridgeService> GetBridgeServices() {
            // ToList makes a new list, so callers who change the result do not alter Addins.
            return Addins.AsReadOnly().ToList();
        }


        /// <summary>
        /// 根据类型，找桥接服务对象
        /// </summary>
        public T GetService<T>() where T : class {
            if(null!= Addins)
            {
                foreach (var item in Addins)
                {
                    // The first match in Addins order wins; if nothing matches, or Addins is null,
                    // the result is null.
                    if(item is T t)
                    {
                        return t;
                    }
                }
            }
            return default;
        }

        /// <summary>
        /// 调用插件初始化
        /// </summary>
        public void PluginInitialize()
        {
            // Does nothing when Addins is null.
            Addins?.ForEach(item => item.Initialize());
        }
    }
}
