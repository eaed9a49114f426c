using StyletIoC;

namespace IxsaRio.Basic
{
    /// <summary>
    /// 服务定位器，由程序启动时设置的 StyletIoC 容器提供服务
    /// </summary>
    public static class IoC
    {
        public static IContainer Container { get; set; }

        /// <summary>
        /// 获取服务；容器未设置或服务未注册时返回 null
        /// </summary>
        public static T Get<T>() where T : class
        {
            try
            {
                return Container?.Get<T>();
            }
            catch (StyletIoCRegistrationException)
            {
                return null;
            }
        }
    }
}
