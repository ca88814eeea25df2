/*
 * Holds one category node's URL, display text and ID as plain settable strings. All three start as
 * null, and no value is checked or converted.
 */
namespace BookInfoCollection.Template
{
    /// <summary>
    /// 分类节点
    /// </summary>
    public class O_Category
    {
        private string m_Url;
        private string m_Text;
        private string m_ID;

        /// <summary>
        /// URL
        /// </summary>
        public string Url
        {
            // The accessors read and write the backing fields directly, so empty or null values
            // pass through unchanged.
            get
            {
                return m_Url;
            }
            set
            {
                m_Url = value;
            }
        }
        /// <summary>
        /// 文本
        /// </summary>
        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }
    }
}
