namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 数据包中的命令
    /// </summary>
    public enum PacketCommand : byte
    {
        /// <summary>
        /// 请求命令
        /// </summary>
        Request = 0x01,
        /// <summary>
        /// 响应命令
        /// </summary>
        Response = 0x02
    }
}
