/*
 * Describes the site template: a fixed display name, empty Url and Remark, and a settings control
 * created only when first requested.
 */
using System.Windows.Forms;
using BookInfoCollection.Template;
using DraraRia.Common;

namespace BookInfoCollectionJoyo
{
    /// <summary>
    /// Amazon的模板
    /// </summary>
    public class JoyoTemplate : IWebsiteTemplate 
    {
        /// <summary>
        /// 返回模板使用的网站的Url
        /// </summary>
        public string	 Url
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// 返回该模板的说明
        /// </summary>
        public string	Remark
        {
            get
            {
                return "";
            }
        }
	
        /// <summary>
        /// 返回模板名称
        /// </summary>
        public string Name
        {
            get
            {
                return "卓越网";
            }
        }

        /// <summary>
        /// 采集设置
        /// </summary>
        UCCollectionCondition m_NowUCCollectionCondition =null;
        public UCCollectionCondition GetCollectionControl()
        {
            // The control is built on the first call and the same instance is returned on every
            // later call, so all callers share one instance and its state.
            if( m_NowUCCollectionCondition ==null)
            {
                m_NowUCCollectionCondition = new UCJoyoCollection();
            }

            return m_NowUCCollectionCondition;
        }
    }
}
