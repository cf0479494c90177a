using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 执行命令
    /// </summary>
    public enum ExecCommand : byte
    {
        /// <summary>
        /// 点击
        /// </summary>
        [Description("点击")]
        Click = 0x01,
        /// <summary>
        /// 注册
        /// </summary>
        [Description("注册")]
        Register = 0x02,
        /// <summary>
        /// 登录
        /// </summary>
        [Description("登录")]
        Login = 0x03,
        /// <summary>
        /// 发送
        /// </summary>
        [Description("发送")]
        Send = 0x04,
        /// <summary>
        /// 回复
        /// </summary>
        [Description("回复")]
        Reply = 0x05,
        /// <summary>
        /// 采集
        /// </summary>
        [Description("采集")]
        Collect = 0x06
    }
}
