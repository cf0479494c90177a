using System;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 功能执行状态
    /// </summary>
    public enum MethodState : byte
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0x01,
        /// <summary>
        /// 执行中
        /// </summary>
        Running = 0x02,
        /// <summary>
        /// 已完成
        /// </summary>
        Complete = 0x03,
        /// <summary>
        /// 执行异常
        /// </summary>
        Exception = 0x04
    }
}
