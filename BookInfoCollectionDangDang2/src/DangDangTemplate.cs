/*
 * Plugs the site into the host through IWebsiteTemplate: a fixed Name, empty Url and Remark, and
 * one UCDangDangCollection that is created on first request and returned again on every later
 * GetCollectionControl call.
 */
using BookInfoCollection.Template;

namespace BookInfoCollectionDangDang2
{
	public class DangDangTemplate : IWebsiteTemplate
	{
		private UCCollectionCondition m_NowUCCollectionCondition;

		public DangDangTemplate()
		{
			this.m_NowUCCollectionCondition = null;
		}
		#region IWebsiteTemplate 成员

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
				return "当当网";
			}
		}

		public UCCollectionCondition GetCollectionControl()
		{
			if(this.m_NowUCCollectionCondition == null)
			{
				this.m_NowUCCollectionCondition = new UCDangDangCollection();
			}
			return this.m_NowUCCollectionCondition;
		}

		#endregion
	}
}
