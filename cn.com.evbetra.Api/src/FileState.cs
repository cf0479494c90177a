namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 文件状态
    /// </summary>
    public enum FileState : byte
    {
        /// <summary>
        /// 文件不存在
        /// </summary>
        [System.ComponentModel.Description("不存在")]
        UnExists = 0x01,
        /// <summary>
        /// 文件相同
        /// </summary>
        [System.ComponentModel.Description("相同")]
        Equals = 0x02,
        /// <summary>
        /// 文件不同
        /// </summary>
        [System.ComponentModel.Description("不同")]
        Different = 0x03
    }
}
