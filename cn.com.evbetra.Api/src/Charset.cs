/*
 * Text encodings, numbered 0 to 4 and stored as int values.
 */
namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 编码类型
    /// </summary>
    public enum Charset : int
    {
        GB2312 = 0,
        UTF8 = 1,
        GBK = 2,
        BIG5 = 3,
        EN = 4,
    }
}
