using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 用户状态
    /// </summary>
    public enum UserStatus : byte
    {
        /// <summary>
        /// 在线
        /// </summary>
        [Description("在线")]
        STATUS_ONLINE = 10,
        /// <summary>
        /// 离线
        /// </summary>
        [Description("离线")]
        STATUS_OFFLINE = 20,
        /// <summary>
        /// 离开
        /// </summary>
        [Description("离开")]
        STATUS_AWAY = 30,
        /// <summary>
        /// 隐身
        /// </summary>
        [Description("隐身")]
        STATUS_HIDDEN = 40,
        /// <summary>
        /// 大王,来Ｑ我吧！
        /// </summary>
        [Description("Q我")]
        STATUS_QME = 60,
        /// <summary>
        /// 无声
        /// </summary>
        [Description("无语")]
        STATUS_MUTE = 70,
        /// <summary>
        /// 忙碌
        /// </summary>
        [Description("忙碌")]
        STATUS_BUSY = 50
    }
}
