/*
 * Downloads one category list page, pulls each linked category's URL and display text out with a
 * regex, and appends them as O_Category items to the inherited m_CollectionDataAL. The
 * parameterless constructor targets the top-level list page at level 1. The other constructor
 * takes any list page URL and level.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text.RegularExpressions;
using BookInfoCollection.Template;
using DraraRia.Common;

namespace BookInfoCollectionDangDang {
	internal class DangDangCategoryCollection:Collection {
		private const int CodePage=54936;
		private string m_Url; //要采集的类目URL
		private int m_Level; //要采集的类目的等级,1:一级类目;2:2级类目;

		/// <summary>
		/// 构造当当网起始页
		/// </summary>
		public DangDangCategoryCollection() {
			m_Url="http://list.dangdang.com/01.htm";
			m_Level=1;
		}

		public DangDangCategoryCollection(string url,int level) {
			m_Url=url;
			m_Level=level;
		}

		/// <summary>
		/// 获取当当类目
		/// </summary>
		protected override void HandleCollectionData() {
			string context=HtmlPage.GetPageContextByGet(m_Url,CodePage);
			// Each dot matches any one character, so single and double quotes both work, and Text
			// takes at most 40 characters. For href='01.01.htm' name='linkCatalog'>Novels</a> the
			// groups are URL 01.01.htm and Text Novels.
			string rule=@"href=.(?<URL>[^< ]*). name=.linkCatalog.>(?<Text>.{0,40})</a>";
		  
			ArrayList categoryAL;
			O_Category nowCategory;

			categoryAL=ParseContext.GetHandleGroupResult(context,rule);
			nowCategory=new O_Category();
			nowCategory.Text="";
			nowCategory.Url="-1";
			// An entry with empty Text and Url "-1" always goes in first. The form's change
			// handlers skip index 0 and its template builder treats "-1" as no choice, so this
			// entry stands for nothing selected.
			m_CollectionDataAL.Add(nowCategory);
			for(int i=0;i<categoryAL.Count;i++) {
				nowCategory=new O_Category();

				nowCategory.Text=Util.DeleteEnter( ((GroupCollection)categoryAL[i])["Text"].ToString()).Trim();
				// The captured href is relative, so the list host prefix is prepended to it.
				nowCategory.Url="http://list.dangdang.com/"+((GroupCollection)categoryAL[i])["URL"].ToString();
			
				// Tags nested in the anchor text are stripped after trimming, so <b>Novels</b>
				// becomes Novels.
				nowCategory.Text=Regex.Replace(nowCategory.Text,"<[^<]*>","");
				m_CollectionDataAL.Add(nowCategory);
			}
		}

		[Conditional("DEBUG")]
		private void PrintDangDangCategory(ArrayList categoryAL) {
			O_Category nowCategory;

			for(int i=0;i<categoryAL.Count;i++) {
				nowCategory=(O_Category)categoryAL[i];
			}
		}
	}
}
