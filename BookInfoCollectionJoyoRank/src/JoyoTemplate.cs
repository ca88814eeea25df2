/*
 * Presents the ranking source to the host through IWebsiteTemplate. It has a fixed display name
 * and empty Url and Remark values.
 */
using System.Windows.Forms;

using DraraRia.Common;
using BookInfoCollection.Template;

namespace BookInfoCollectionJoyoRank
{
	/// <summary>
	/// 卓越下载
	/// </summary>
	public class JoyoTemplate : BookInfoCollection.Template.IWebsiteTemplate
	{		
		private UCCollectionCondition m_NowUCCollectionCondition = null;
		public JoyoTemplate()
		{
			
		}

		public string Url
		{
			get
			{
				return "";
			}
		}

		public string Remark
		{
			get
			{
				return "";
			}
		}

		public string Name
		{
			get
			{
				return "卓越网图书排行榜";
			}
		}

		public UCCollectionCondition GetCollectionControl()
		{
			// The control is built only on the first call and then reused, so choices made in it
			// stay across calls.
			if(m_NowUCCollectionCondition == null)
			{
				m_NowUCCollectionCondition = new UCJoyoCollection();
			}
			return m_NowUCCollectionCondition;
		}
	}
}
