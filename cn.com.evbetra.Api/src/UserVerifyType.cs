namespace cn.com.evbetra.Api
{
    /// <summary>
    /// Zero is plain data; only Verify marks verification data.
    /// </summary>
    public enum UserVerifyType : byte
    {
        /// <summary>
        /// 普通
        /// </summary>
        Normal = 0x00,
        /// <summary>
        /// 验证数据
        /// </summary>
        Verify = 0x01
    }
}
