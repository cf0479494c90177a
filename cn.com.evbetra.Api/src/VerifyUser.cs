using System.Net.Sockets;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// Unlike LoginState, Normal is zero here and each failure code is one lower.
    /// </summary>
    public enum VerifyUser : byte
    {
        /// <summary>
        /// 普通
        /// </summary>
        Normal = 0x00,
        /// <summary>
        /// 密码错误
        /// </summary>
        PasswordError = 0x01,
        /// <summary>
        /// 未查找到用户
        /// </summary>
        NotFoundUser = 0x02,
        /// <summary>
        /// 账号限制
        /// </summary>
        Limit = 0x03
    }
}
