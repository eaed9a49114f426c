using Mono.Addins;
using IxsaRio.Model.Extensions;
using SqlSugar;

namespace IxsaRio.Model.DBModels
{
    /// <summary>
    /// 配置信息
    /// </summary>
    [Extension(typeof(ITable))]
    public class ConfigModel : DBBaseModel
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
        bool isEncrypt { get; set; }
    }
}
