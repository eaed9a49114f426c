namespace IxsaRio.Basic.Extensions.JSBridgeExtension
{
    /// <summary>
    /// js插件基类
    /// </summary>
    public abstract class BaseJSBridgeService : IJSBridgeService
    {
        public void Initialize()
        {
            OnInitialize();
        }

        /// <summary>
        /// 插件初始化
        /// </summary>
        protected virtual void OnInitialize()
        {
        }
    }
}
