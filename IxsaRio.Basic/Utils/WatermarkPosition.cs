namespace IxsaRio.Basic.Utils
{
    /// <summary>
    /// 水印操作位置
    /// </summary>
    public enum WatermarkPosition
    {
        /// <summary>
        /// 左上
        /// </summary>
        TopLeft,
        /// <summary>
        /// 右上
        /// </summary>
        TopRight,
        /// <summary>
        /// 左下
        /// </summary>
        BottomLeft,
        /// <summary>
        /// 右下
        /// </summary>
        BottomRight,
        /// <summary>
        /// 中心
        /// </summary>
        Center,
    }
}
