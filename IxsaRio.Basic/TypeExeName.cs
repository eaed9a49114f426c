namespace IxsaRio.Basic
{
    /// <summary>
    /// 文档管理的不同的客户端状态
    /// 由于开发的方便性
    /// 本插件服务于不同的客户端
    /// </summary>
    public enum TypeExeName
    {
        IxsaRio = -1,
        JalviRo = 0,
    }
}
