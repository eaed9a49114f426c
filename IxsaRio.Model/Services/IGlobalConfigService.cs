/*
 * Config service that also holds the current UserInfo.
 */
using IxsaRio.Model.Models;

namespace IxsaRio.Model.Services
{
    /// <summary>
    /// 系统配置和个人配置
    /// </summary>
    public interface IGlobalConfigService : IConfigService
    {
        UserInfo UserInfo { get; set; }
    }
}
