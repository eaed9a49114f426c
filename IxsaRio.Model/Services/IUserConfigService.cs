namespace IxsaRio.Model.Services
{
    /// <summary>
    /// 用户个人配置
    /// </summary>
    public interface IUserConfigService : IConfigService
    {
    }
}
