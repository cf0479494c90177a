namespace cn.com.evbetra.Api
{
    /// <summary>
    /// A transfer runs Request, Header, one or more Body parts, then Tail; values 0 to 3 fit one
    /// byte.
    /// </summary>
    public enum FileResponseType : byte
    {
        /// <summary>
        /// 请求文件
        /// </summary>
        [System.ComponentModel.Description("响应请求文件")]
        Request = 0x00,
        /// <summary>
        /// 头文件
        /// </summary>
        [System.ComponentModel.Description("响应头文件")]
        Header = 0x01,
        /// <summary>
        /// 分包文件
        /// </summary>
        [System.ComponentModel.Description("响应分包文件")]
        Body = 0x02,
        /// <summary>
        /// 尾部文件
        /// </summary>
        [System.ComponentModel.Description("响应文件完成")]
        Tail = 0x03
    }
}
