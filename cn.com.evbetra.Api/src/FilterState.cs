namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 过滤器状态
    /// </summary>
    public enum FilterState : byte
    {
        //正常
        Normal = 0x00,
        //异常
        Error = 0x01
    }
}
