using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 文件命令
    /// </summary>
    public enum FileCommand : byte
    {
        /// <summary>
        /// 上传
        /// </summary>
        [Description("上传")]
        Upload = 0x01,
        /// <summary>
        /// 下载
        /// </summary>
        [Description("下载")]
        Down = 0x02,
        /// <summary>
        /// 文件分包
        /// </summary>
        [Description("文件分包")]
        File = 0x03,
        /// <summary>
        /// 响应
        /// </summary>
        [Description("响应")]
        Response = 0x04
    }
}
