/*
 * Builds the list of categories for one listing page: it takes the page text for m_Url, pulls out
 * each catalog link with a regex, and appends one O_Category per link to m_CollectionDataAL. A
 * blank placeholder entry always goes first. UCDangDangCollection creates one of these per combo
 * box it fills, calls Start, and receives the list through SuccessSearchEvent.
 */
using System;
using System.Collections;
using BookInfoCollection.Template;

namespace BookInfoCollectionDangDang2
{
	internal class DangDangCategoryCollection : Collection
	{
		private const int CodePage = 54936;
		private string m_Url;
		private int m_Level;

		public DangDangCategoryCollection()
		{
			m_Url = "http://list.dangdang.com/01.htm";
			m_Level = 1;
		}
		public DangDangCategoryCollection(string url, int level)
		{
			m_Url = url;
			m_Level = level;
		}

		protected override void HandleCollectionData()
		{
			string htmlContext = DraraRia.Common.HtmlPage.GetPageContextByGet(m_Url, CodePage);
			//组头
			string groupsRegex = @"href=.(?<URL>[^< ]*). name=.linkCatalog.>(?<Text>.{0,40})</a>";

			// The quotes around attribute values are matched with "." so either quote style fits,
			// and Text is capped at 40 characters; for example, href="a.htm"
			// name="linkCatalog">Art</a> gives URL "a.htm" and Text "Art".
			ArrayList groups = DraraRia.Common.ParseContext.GetHandleGroupResult(htmlContext, groupsRegex);


			// Row 0 has empty Text and Url "-1"; the form skips index 0 in its change handlers and
			// ignores "-1" when building the template, so the row means "nothing chosen".
			O_Category category = new O_Category();
			category.Text = "";
			category.Url = "-1";
			this.m_CollectionDataAL.Add(category);
			for(int i=0; i<groups.Count; i++)
			{
				category = new O_Category();
				category.Text = DraraRia.Common.Util.DeleteEnter( ((System.Text.RegularExpressions.GroupCollection)groups[i])["Text"].ToString() );
				
				category.Text = category.Text.Trim();
				category.Url = "http://list.dangdang.com/" + ((System.Text.RegularExpressions.GroupCollection)groups[i])["URL"].ToString();
				// Tags are stripped after Trim, so "<b>Art</b>" becomes "Art", but spaces left
				// inside the removed tags stay in the text.
				category.Text = System.Text.RegularExpressions.Regex.Replace(category.Text, "<[^<]*>", "");

				m_CollectionDataAL.Add(category);

			}//end for
		}

		[System.Diagnostics.Conditional("DEBUG")]
		private void PrintDangDangCategory(ArrayList categoryAL)
		{
			for(int i=0; i<categoryAL.Count; i++)
			{
				O_Category  category = (O_Category )categoryAL[i];
			}//end for i
		}


	}
}
