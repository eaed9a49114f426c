using Mono.Addins;

namespace IxsaRio.Model.Extensions
{
    /// <summary>
    /// 数据表插件接口
    /// </summary>
    [TypeExtensionPoint]
    public interface ITable
    {
    }
}
