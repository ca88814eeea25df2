/*
 * Describes one data field to extract during collection. ParseTemplateXml creates one O_Item per
 * Item element and sets its properties by reflection. Each XML attribute name must match a
 * property name here exactly, case included, so IsUrl="true" sets IsUrl. Properties without a
 * matching attribute keep their defaults: false for the flags and null for the strings. Renaming a
 * property therefore breaks any template that still uses the old attribute name.
 */
namespace BookInfoCollection.Template
{
    /// <summary>
    /// 项类
    /// </summary>
    public class O_Item
    {
        /// <summary>
        /// Name, Rule, GroupRange, DataSource, Prefix, Suffix, Text and ReplaceStr are strings, so
        /// the parser stores their attribute text unchanged. An empty attribute gives "" rather
        /// than null.
        /// </summary>
        private string m_Name;
        private string m_Rule;
        private string m_GroupRange;
        private string m_DataSource;
        /// <summary>
        /// The bool flags go through the parser's Boolean branch. Only the exact text "true" gives
        /// true, so "True" or "1" in a template leaves the flag false.
        /// </summary>
        private bool m_IsUrl;
        private bool m_IsText;
        private bool m_IsExpress;
        private string m_Prefix;
        private string m_Suffix;
        private string m_Text;
        private bool m_RequireDownload;
        private bool m_RequireSave;
        /// <summary>
        /// DataType is a string and not a Type, so whatever the template writes is kept as text
        /// with no conversion or check.
        /// </summary>
        private string m_DataType;
        private bool m_IfShow;
        private string m_ReplaceStr;

        /// <summary>
        /// 项名称
        /// </summary>
        public string Name
        {
            // Every accessor reads or writes its field directly. No value is checked or trimmed,
            // so later processing gets the template text exactly as written.
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// 项规则
        /// </summary>
        public string Rule
        {
            get { return m_Rule; }
            set { m_Rule = value; }
        }
        /// <summary>
        /// 分组规则
        /// </summary>
        public string GroupRange
        {
            get { return m_GroupRange; }
            set { m_GroupRange = value; }
        }
        /// <summary>
        /// 取得数据的源码
        /// </summary>
        public string DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; }
        }
        /// <summary>
        /// 是否把数据当成URL来处理
        /// </summary>
        public bool IsUrl
        {
            // Like the other flags, this is false unless its attribute is present and exactly
            // "true".
            get { return m_IsUrl; }
            set { m_IsUrl = value; }
        }
        /// <summary>
        /// 是否使用常量
        /// </summary>
        public bool IsText
        {
            get { return m_IsText; }
            set { m_IsText = value; }
        }
        /// <summary>
        /// 是否是常量量还是表达式
        /// </summary>
        public bool IsExpress
        {
            get { return m_IsExpress; }
            set { m_IsExpress = value; }
        }
        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix
        {
            get { return m_Prefix; }
            set { m_Prefix = value; }
        }
        /// <summary>
        /// 后缀
        /// </summary>
        public string Suffix
        {
            get { return m_Suffix; }
            set { m_Suffix = value; }
        }
        /// <summary>
        /// 用户自己设置的值
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
        /// <summary>
        /// 是否下载
        /// </summary>
        public bool RequireDownload
        {
            get { return m_RequireDownload; }
            set { m_RequireDownload = value; }
        }
        /// <summary>
        /// 是否保存
        /// </summary>
        public bool RequireSave
        {
            get { return m_RequireSave; }
            set { m_RequireSave = value; }
        }
        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }
        /// <summary>
        /// 是否显示在图书信息比对栏总
        /// </summary>
        public bool IfShow
        {
            // This defaults to false, so an item stays hidden unless the template sets
            // IfShow="true".
            get { return m_IfShow; }
            set { m_IfShow = value; }
        }
        /// <summary>
        /// 修改正则表达式替换的字符串
        /// </summary>
        public string ReplaceStr
        {
            // This is null when the template has no ReplaceStr attribute, and "" when the
            // attribute is present but empty.
            get { return m_ReplaceStr; }
            set { m_ReplaceStr = value; }
        }
    }
}
