namespace BookInfoCollection.Template
{
    /// <summary>
    /// 采集网站的基本接口
    /// </summary>
    public interface IWebsiteTemplate
    {
        /// <summary>
        /// 站点名称
        /// </summary>
        string Name
        {
            // The interface is get-only, so callers cannot set the name through it. An
            // implementation may still add its own setter.
            get;
        }
        /// <summary>
        /// 站点URL
        /// </summary>
        string Url
        {
            get;
        }
        /// <summary>
        /// 备注
        /// </summary>
        string Remark
        {
            get;
        }
        /// <summary>
        /// 采集用户的控件
        /// </summary>
        /// <returns></returns>
        UCCollectionCondition GetCollectionControl();
    }
}
