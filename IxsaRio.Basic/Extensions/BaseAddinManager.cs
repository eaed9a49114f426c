using Mono.Addins;
using System.Collections.Generic;
using System.Linq;

namespace IxsaRio.Basic.Extensions
{
    /// <summary>
    /// 插件列表管理：Addins 为类型扩展点 T 的全部扩展对象
    /// </summary>
    public abstract class BaseAddinManager<T> where T : class
    {
        public List<T> Addins { get; private set; }

        /// <summary>
        /// 读取扩展对象，需在 AddinManager.Initialize 之后调用
        /// </summary>
        protected void Initialize()
        {
            Addins = AddinManager.GetExtensionObjects<T>().ToList();
        }
    }
}
