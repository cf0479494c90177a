using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskStatus : byte
    {
        /// <summary>
        /// 未执行
        /// </summary>
        [Description("未执行")]
        NonExecution = 0x00,
        /// <summary>
        /// 未找到操作者
        /// </summary>
        [Description("未找到执行者")]
        NotFoundOperation = 0x01,
        /// <summary>
        /// 未找到执行
        /// </summary>
        [Description("未找到执行")]
        NotFoundExecution = 0x02,
        /// <summary>
        /// 执行错误
        /// </summary>
        [Description("执行错误")]
        ExecutionError = 0x03,
        /// <summary>
        /// 执行中
        /// </summary>
        [Description("执行中")]
        Executing = 0x04,
        /// <summary>
        /// 执行完成
        /// </summary>
        [Description("执行完成")]
        Executed = 0x05
    }
}
