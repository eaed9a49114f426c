namespace IxsaRio.IpcService
{
    public class IpcMessage
    {
        #region 字段定义
        public string name { set; get; }

        public object args { set; get; }

        public bool isGlobal { set; get; }
        public string sendTime { get; internal set; }
        #endregion
    }
}
