namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 应答码
    /// </summary>
    public enum ReplyCode
    {
        /// <summary>
        /// 正常
        /// </summary>
        Ok = 0x00,
        /// <summary>
        /// 超时
        /// </summary>
        TimeOut = 0x0001,
        /// <summary>
        /// 无应答
        /// </summary>
        Lost = 0x0002
    }
}
