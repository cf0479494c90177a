using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 消息命令
    /// </summary>
    public enum MessageCommand : byte
    {
        /// <summary>
        /// 发送
        /// </summary>
        [Description("发送")]
        Msg_Send = 0x01,
        /// <summary>
        /// 响应
        /// </summary>
        [Description("响应")]
        Msg_Response = 0x02
    }
}
