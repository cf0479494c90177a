namespace cn.com.evbetra.Api {
    /// <summary>
    /// 标识SOCKET用户
    /// </summary>
    public enum UserType : byte {
        /// <summary>
        /// 操作者
        /// </summary>
        [System.ComponentModel.Description("操作者")]
        Operator = 0x00,
        /// <summary>
        /// 控制者
        /// </summary>
        [System.ComponentModel.Description("控制者")]
        Controller = 0x01,
        /// <summary>
        /// 服务器
        /// </summary>
        [System.ComponentModel.Description("服务器")]
        Server = 0x02,
        /// <summary>
        /// 未知
        /// </summary>
        [System.ComponentModel.Description("未知")]
        Unknow = 0x03
    }
}
