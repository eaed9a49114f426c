using Mono.Addins;

namespace IxsaRio.Basic.Extensions.JSBridgeExtension
{
    /// <summary>
    /// js插件接口
    /// </summary>
    [TypeExtensionPoint()]
    public interface IJSBridgeService
    {
        /// <summary>
        /// 插件初始化
        /// </summary>
        void Initialize();
    }
}
