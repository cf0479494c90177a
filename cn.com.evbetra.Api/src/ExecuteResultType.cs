namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 操作输出类型
    /// </summary>
    public enum ExecuteResultType : byte
    {
        /// <summary>
        /// 验证输出
        /// </summary>
        Verify = 0x00,
        /// <summary>
        /// 状态输出
        /// </summary>
        State = 0x01
    }
}
