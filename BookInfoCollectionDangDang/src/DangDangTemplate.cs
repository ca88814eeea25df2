/*
 * Registers the site with the program as an IWebsiteTemplate with a fixed display name and empty
 * Url and Remark, and supplies its condition form.
 */
using BookInfoCollection.Template;

namespace BookInfoCollectionDangDang {
	public class DangDangTemplate:IWebsiteTemplate {
		private UCCollectionCondition m_NowUCCollectionCondition; //子采集条件定义界面
		
		public DangDangTemplate() {
			m_NowUCCollectionCondition=null;
		}
		#region IWebsiteTemplate 成员

		public string Url {
			get {
				return "";
			}
		}

		public string Remark {
			get {
				return "";
			}
		}

		public string Name {
			get {
				return "当当网";
			}
		}

		/// <summary>
		/// The form is built on the first request and cached, so later calls return the same
		/// instance with whatever was entered.
		/// </summary>
		public UCCollectionCondition GetCollectionControl() {
			if(m_NowUCCollectionCondition==null)
				m_NowUCCollectionCondition=new UCDangDangCollection();
			return m_NowUCCollectionCondition;
		}
		#endregion
	}
}
