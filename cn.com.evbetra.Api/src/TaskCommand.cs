using System;
using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 任务命令
    /// </summary>
    public enum TaskCommand : byte
    {
        /// <summary>
        /// 指令
        /// </summary>
        [Description("指令")]
        Instruction = 0x01,
        /// <summary>
        /// 执行
        /// </summary>
        [Description("执行")]
        Execute = 0x02,
        /// <summary>
        /// 进度
        /// </summary>
        [Description("进度")]
        Progress = 0x03,
        /// <summary>
        /// 回调
        /// </summary>
        [Description("回调")]
        Callback = 0x04
    }
}
