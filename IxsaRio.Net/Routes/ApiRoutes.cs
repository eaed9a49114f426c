namespace IxsaRio.Net.Routes
{
    /// <summary>
    /// 接口路由，相对于 NetworkConfig.ApiServer；OpenLogin 相对于开放服务地址
    /// </summary>
    public static class ApiRoutes
    {
        public const string OpenLogin = "user/login";
        public const string UserInfo = "user/info";
        public const string UserConfig = "user/config";
        public const string MenuAccess = "plugin/menu-access";
        public const string Gateway = "gateway/heartbeat";
        public const string CloudLog = "log/upload";
    }
}
