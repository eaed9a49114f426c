namespace IxsaRio.Core.Extension
{
    /// <summary>
    /// 主窗口中的一个标签页
    /// </summary>
    public interface IViewContent
    {
        string DisplayName { get; }

        object GetContent();

        void Activated();

        void Deactivated();

        void Closed();
    }
}
