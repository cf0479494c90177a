using System;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 客户端消息
    /// </summary>
    public enum ClientCommand
    {
        /// <summary>
        /// 所有客户端
        /// </summary>
        All = 0x01,
        /// <summary>
        /// 单个客户端
        /// </summary>
        Single = 0x02
    }
}
