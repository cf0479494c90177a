namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 数据包异常类型
    /// </summary>
    public enum PacketExceptionType
    {
        /// <summary>
        /// 加密异常
        /// </summary>
        Encrypt = 0x00,
        /// <summary>
        /// 解密异常
        /// </summary>
        Decrypt = 0x01,
        /// <summary>
        /// 组包异常
        /// </summary>
        Put = 0x02,
        /// <summary>
        /// 拆包异常
        /// </summary>
        Parse = 0x03
    }
}
