using Mono.Addins;
using StyletIoC;

namespace IxsaRio.Basic.Extensions
{
    /// <summary>
    /// 插件的 IoC 模块，在 Load 中绑定服务
    /// </summary>
    [TypeExtensionPoint]
    public abstract class IoCModule : StyletIoCModule
    {
    }
}
