using Mono.Addins;
using System;

namespace IxsaRio.Core.Extension
{
    /// <summary>
    /// 插件提供的视图模型，其程序集加入 IoC 自动绑定
    /// </summary>
    [TypeExtensionPoint]
    public interface IViewModel
    {
        Type Type { get; }
    }
}
