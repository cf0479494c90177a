using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 任务回馈命令
    /// </summary>
    public enum TaskCallbackCommand : byte
    {
        /// <summary>
        /// 过程
        /// </summary>
        [Description("过程")]
        Process = 0x00,
        /// <summary>
        /// 结果
        /// </summary>
        [Description("结果")]
        Result = 0x01
    }
}
