namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 数据包状态
    /// </summary>
    public enum PacketState : byte
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0x00,
        /// <summary>
        /// 加密异常
        /// </summary>
        EncryptError = 0x01,
        /// <summary>
        /// 解密异常
        /// </summary>
        DecryptError = 0x02,
        /// <summary>
        /// 组包异常
        /// </summary>
        PutError = 0x03,
        /// <summary>
        /// 拆包异常
        /// </summary>
        ParseError = 0x04
    }
}
