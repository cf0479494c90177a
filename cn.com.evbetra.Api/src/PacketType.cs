namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 数据包类型
    /// </summary>
    public enum PacketType : byte
    {
        /// <summary>
        /// 请求数据包
        /// </summary>
        Request = 0x00,
        /// <summary>
        /// 响应数据包
        /// </summary>
        Response = 0x01
    }
}
