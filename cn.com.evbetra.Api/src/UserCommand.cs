using System;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 用户消息
    /// </summary>
    public enum UserCommand
    {
        /// <summary>
        /// 所有用户
        /// </summary>
        All = 0x01,
        /// <summary>
        /// 单个用户
        /// </summary>
        Single = 0x02
    }
}
