using IxsaRio.Model.DBModels;

namespace IxsaRio.Model.Services
{
    public interface IConfig
    {
        /// <summary>
        /// 配置是否要加密存储
        /// </summary>
        bool isEncrypt { get; }
    }

    /// <summary>
    /// 配置信息的公共接口
    /// </summary>
    public interface IConfigService
    {
        /// <summary>
        /// 初始化配置
        /// </summary>
        /// <param name="basePath">文档存储路径</param>
        void Initialize(string basePath);

        /// <summary>
        /// 新增配置
        /// </summary>
        /// <param name="name">配置名</param>
        /// <param name="config">配置</param>
        void Add(string name, IConfig config);

        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="name">配置名</param>
        /// <param name="config">配置</param>
        void Update(string name, IConfig config);

        /// <summary>
        /// 删除配置
        /// </summary>
        /// <param name="name">配置名</param>
        void Delete(string name);

        /// <summary>
        /// 获取配置
        /// </summary>
        /// <typeparam name="T">配置类型</typeparam>
        /// <param name="name">配置名</param>
        /// <returns></returns>
        T GetValue<T>(string name) where T : IConfig;
    }
}
