using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 功能数据类型
    /// </summary>
    public enum MethodType : byte
    {
        /// <summary>
        /// 请求
        /// </summary>
        [Description("请求")]
        Request = 0x01,
        /// <summary>
        /// 响应
        /// </summary>
        [Description("响应服务器")]
        Response = 0x02,
        /// <summary>
        /// 执行状态
        /// </summary>
        [Description("执行状态")]
        Exec = 0x03
    }
}
