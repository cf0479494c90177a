using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 登录状态
    /// </summary>
    public enum LoginState : byte
    {
        /// <summary>
        /// 成功
        /// </summary>
        [Description("成功")]
        Success = 0x01,
        /// <summary>
        /// 不存在
        /// </summary>
        [Description("不存在用户")]
        NoUser = 0x02,
        /// <summary>
        /// 密码错误
        /// </summary>
        [Description("密码错误")]
        PwdError = 0x03,
        /// <summary>
        /// 账号限制
        /// </summary>
        [Description("帐号限制")]
        Limit = 0x04
    }
}
