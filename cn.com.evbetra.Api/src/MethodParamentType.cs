using System;

namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 功能参数对象类型
    /// </summary>
    public enum MethodParamentType : byte
    {
        /// <summary>
        /// Int32类型
        /// </summary>
        Int = 0x01,
        /// <summary>
        /// Float类型
        /// </summary>
        Float = 0x02,
        /// <summary>
        /// Double类型
        /// </summary>
        Double = 0x03,
        /// <summary>
        /// Long类型
        /// </summary>
        Long = 0x04,
        /// <summary>
        /// 字符串类型
        /// </summary>
        String = 0x05,
        /// <summary>
        /// Xml类型
        /// </summary>
        Xml = 0x06
    }
}
