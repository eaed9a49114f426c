namespace IxsaRio.Net.Interface
{
    /// <summary>
    /// 网关
    /// </summary>
    public interface IGatewayService
    {
        /// <summary>
        /// 在后台开始定时调用网关，立即返回
        /// </summary>
        void Polling();
    }
}
