using IxsaRio.Model.Services;

namespace IxsaRio.Model.DBModels
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class VersionConfig : IConfig
    {
        /// <summary>
        /// 配置名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 配置值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 配置是否要加密存储
        /// </summary>
        public bool isEncrypt { get; }
    }
}
