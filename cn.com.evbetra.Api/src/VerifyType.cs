using System.ComponentModel;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// Values start at 1, so a zero byte matches no member; NoVerify, not zero, means no check is
    /// needed.
    /// </summary>
    public enum VerifyType : byte
    {
        /// <summary>
        /// 不需要验证
        /// </summary>
        [Description("不需要验证")]
        NoVerify = 0x01,
        /// <summary>
        /// 图片验证
        /// </summary>
        [Description("图片验证")]
        Image = 0x02,
        /// <summary>
        /// 问答验证
        /// </summary>
        [Description("问答验证")]
        Answer = 0x03,
        /// <summary>
        /// 手机验证
        /// </summary>
        [Description("手机验证")]
        Mobile = 0x04
    }
}
