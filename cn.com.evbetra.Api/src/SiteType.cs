namespace cn.com.evbetra.Api
{
    /// <summary>
    /// 站点类型
    /// </summary>
    public enum SiteType : int
    {
        /// <summary>
        /// 微博
        /// </summary>
        [System.ComponentModel.Description("微博")]
        Micro = 0x01,
        /// <summary>
        /// 论坛
        /// </summary>
        [System.ComponentModel.Description("论坛")]
        Bbs = 0x02,
        /// <summary>
        /// Blog
        /// </summary>
        [System.ComponentModel.Description("博客")]
        Blog = 0x03,
        /// <summary>
        /// 新闻
        /// </summary>
        [System.ComponentModel.Description("新闻")]
        News = 0x05,
        /// <summary>
        /// 搜索引擎
        /// </summary>
        [System.ComponentModel.Description("搜索")]
        Search = 0x06,
        /// <summary>
        /// 视频
        /// </summary>
        [System.ComponentModel.Description("视频")]
        Video = 7
    }
}
