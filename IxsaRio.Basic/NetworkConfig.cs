namespace IxsaRio.Basic
{
    /// <summary>
    /// 网络配置：服务地址、网页路由与客户端凭据，Initialize 时从程序配置读取
    /// </summary>
    public static class NetworkConfig
    {
        /// <summary>
        /// 接口服务地址
        /// </summary>
        public static string ApiServer { get; private set; }

        /// <summary>
        /// 网页服务地址
        /// </summary>
        public static string WebServer { get; private set; }

        /// <summary>
        /// 更新服务地址
        /// </summary>
        public static string UpdateRoute { get; private set; }

        public static string UpdateKey { get; private set; }

        /// <summary>
        /// 淘宝、京喜、阿里巴巴平台地址
        /// </summary>
        public static string TaoBaoServer { get; private set; }
        public static string JingXiServer { get; private set; }
        public static string AlibabaServer { get; private set; }

        /// <summary>
        /// 网关轮询间隔（秒）
        /// </summary>
        public static int GatewayInterval { get; private set; }

        public static string ClientId { get; private set; }
        public static string Secret { get; private set; }
        public static string OpenClientId { get; private set; }
        public static string OpenClientSecret { get; private set; }
        public static string OpenAppId { get; private set; }

        #region 网页路由
        public static string RegisterPurchase => "/register-purchase";
        public static string Update => "/update-history";
        public static string UserAgreement => "/user-agreement";
        public static string PrivacyAgreement => "/privacy-agreement";
        public static string RegisterGlobalSetting => "/global-setting";
        public static string SubscriberCenter => "/subscriber-center";
        #endregion

        public static void Initialize()
        {
            ApiServer = Option.Setting("ApiServer");
            WebServer = Option.Setting("WebServer");
            UpdateRoute = Option.Setting("UpdateServer");
            UpdateKey = Option.Setting("UpdateKey");
            TaoBaoServer = Option.Setting("TaoBaoServer");
            JingXiServer = Option.Setting("JingXiServer");
            AlibabaServer = Option.Setting("AlibabaServer");
            GatewayInterval = int.TryParse(Option.Setting("GatewayInterval"), out var interval) ? interval : 60;
            ClientId = Option.Setting("ClientId");
            Secret = Option.Setting("Secret");
            OpenClientId = Option.Setting("OpenClientId");
            OpenClientSecret = Option.Setting("OpenClientSecret");
            OpenAppId = Option.Setting("OpenAppId");
        }

        /// <summary>
        /// 网页路由的完整地址
        /// </summary>
        public static string GetVueRoute(string route)
        {
            return $"{WebServer}/#{route}";
        }
    }
}
