namespace IxsaRio.Model.Services
{
    /// <summary>
    /// 区域数据库访问
    /// </summary>
    public interface ITbAddressDataBaseOptionService : IDataBaseOptionService
    {
    }
}
