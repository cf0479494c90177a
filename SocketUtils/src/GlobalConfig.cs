namespace SocketUtils
{
    /// <summary>
    /// Fixed bytes of the wire protocol.
    /// </summary>
    public static class GlobalConfig
    {
        /// <summary>
        /// 包头
        /// </summary>
        public const byte Header = 0x02;
        /// <summary>
        /// 包尾
        /// </summary>
        public const byte Tail = 0x03;
        /// <summary>
        /// 固定触发: sent by the login touch request after the user name.
        /// </summary>
        public static readonly byte[] FixedTouch = { 0x10, 0x00, 0x10, 0x00 };
    }
}
