using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 执行状态
    /// </summary>
    public enum ExecState : byte
    {
        /// <summary>
        /// 未执行
        /// </summary>
        [Description("未执行")]
        UnExec = 0x00,
        /// <summary>
        /// 初始
        /// </summary>
        [Description("初始")]
        Init = 0x01,
        /// <summary>
        /// 验证
        /// </summary>
        [Description("验证")]
        Verify = 0x02,
        /// <summary>
        /// 提交
        /// </summary>
        [Description("提交")]
        Submit = 0x03
    }
}
