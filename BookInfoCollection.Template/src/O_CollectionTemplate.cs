/*
 * Holds the settings for one collection run. These are the list of O_Item field definitions, the
 * URL pager, the code page, the records per page, the grouping rule, the total count and the
 * category labels. ParseTemplateXml fills NowItemAL, CodePage, GroupRangeTemplate and
 * PageRecordCount from a template file. UCCollectionCondition subclasses can return an instance
 * from GetCollectionTemplate. The constructor makes sure both lists and the URL template are
 * non-null, so callers can add to them or configure them right away.
 */
using System.Collections;

namespace BookInfoCollection.Template
{
    /// <summary>
    /// 采集模板类，这个类包括采集的一系列信息
    /// </summary>
    public class O_CollectionTemplate
    {
        /// <summary>
        /// 真实的url
        /// </summary>
        private ArrayList m_NowUrlAL = null;
        /// <summary>
        /// 采集的URL模板
        /// </summary>
        private O_UrlTemplate m_UrlTemplate = null;
        /// <summary>
        /// 当前项的采集列表
        /// </summary>
        private ArrayList m_NowItemAL = null;
        /// <summary>
        /// 采集数总数
        /// </summary>
        private int m_SumCount = 0;
        /// <summary>
        /// 采集数据分组规则
        /// </summary>
        private string m_GroupRangeTemplate = null;
        /// <summary>
        /// 编码页
        /// </summary>
        private int m_CodePage = 54936;
        /// <summary>
        /// 每页记录数
        /// </summary>
        private int m_PageRecordCount = 0;
        /// <summary>
        /// 分类文本
        /// </summary>
        private string m_CategoryText = "";
        /// <summary>
        /// 更大的分类文本
        /// </summary>
        private string m_BigCategoryText = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public O_CollectionTemplate()
        {
            //初始化基本信息
            m_CodePage = 54936;
            // This must exist before parsing, because ParseTemplateXml adds one O_Item per Item
            // element straight to this list.
            m_NowItemAL = new ArrayList();
            m_NowUrlAL = new ArrayList();
            // A new pager starts with the range 1 to 100000 set by its own constructor. It keeps
            // that range until BeginNum or EndNum is set.
            m_UrlTemplate = new O_UrlTemplate();
            m_CategoryText = "";
            m_BigCategoryText = "";
        }

        /// <summary>
        /// 真实的url
        /// </summary>
        public ArrayList nowUrlAL
        {
            get
            {
                return m_NowUrlAL;
            }
            // The setters replace the reference. Assigning null here undoes the constructor's
            // guarantee, and later Add calls would then fail.
            set
            {
                m_NowUrlAL = value;
            }
        }

        /// <summary>
        /// 采集的URL模板
        /// </summary>
        public O_UrlTemplate UrlTemplate
        {
            get
            {
                return m_UrlTemplate;
            }
            set
            {
                m_UrlTemplate = value;
            }
        }

        /// <summary>
        /// 当前项的采集列表
        /// </summary>
        public ArrayList NowItemAL
        {
            get
            {
                return m_NowItemAL;
            }
            set
            {
                m_NowItemAL = value;
            }
        }

        /// <summary>
        /// 采集数总数
        /// </summary>
        public int SumCount
        {
            // This starts at 0 and is only stored here. Nothing in this class computes it.
            get
            {
                return m_SumCount;
            }
            set
            {
                m_SumCount = value;
            }
        }

        /// <summary>
        /// 采集数据分组规则
        /// </summary>
        public string GroupRangeTemplate
        {
            // This stays null until set. ParseTemplateXml takes it from the Rule attribute of the
            // GroupRangeTemplate element.
            get
            {
                return m_GroupRangeTemplate;
            }
            set
            {
                m_GroupRangeTemplate = value;
            }
        }

        /// <summary>
        /// 编码页
        /// </summary>
        public int CodePage
        {
            // The constructor's default applies only until set. ParseTemplateXml always overwrites
            // it with the number in the template's CodePage element.
            get
            {
                return m_CodePage;
            }
            set
            {
                m_CodePage = value;
            }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageRecordCount
        {
            // This defaults to 0. ParseTemplateXml overwrites it with the PageRecordCount element,
            // and non-numeric text there makes the parser throw.
            get
            {
                return m_PageRecordCount;
            }
            set
            {
                m_PageRecordCount = value;
            }
        }

        /// <summary>
        /// 分类文本
        /// </summary>
        public string CategoryText
        {
            // The category texts default to empty strings, not null, so callers can concatenate
            // them without a null check.
            get
            {
                return m_CategoryText;
            }
            set
            {
                m_CategoryText = value;
            }
        }

        /// <summary>
        /// 更大的分类文本
        /// </summary>
        public string BigCategoryText
        {
            get
            {
                return m_BigCategoryText;
            }
            set
            {
                m_BigCategoryText = value;
            }
        }
    }
}
