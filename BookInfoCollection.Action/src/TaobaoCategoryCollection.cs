/*
 * Loads a category tree from a local text file into an ID/Text/ParentID table when the object is
 * constructed, and serves views of the children of any node. The constructor creates the table and
 * immediately parses the file with a regex, adding one row per match. GetRootCategory and
 * GetChildCategory then filter a fresh copy of that table by ParentID, with "0" as the root.
 */
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using DraraRia.Common;

namespace BookInfoCollection.Action
{
	/// <summary>
	///  采集淘宝的目录树
	/// </summary>
	public class TaobaoCategoryCollection
	{
		//淘宝类目的URL
		private const string CategoryURL ="http://upload.taobao.com/auction/publish/publish.htm?auction_type=b&auth_alert=true";
		/// <summary>
		/// Code page used when reading the local category file.
		/// </summary>
		private const int CodePage=54936;

		private DataTable m_CategoryDataDT;

		public TaobaoCategoryCollection()
		{
			m_CategoryDataDT = new DataTable();
            m_CategoryDataDT.Columns.Add("ID");
            m_CategoryDataDT.Columns.Add("Text");
            m_CategoryDataDT.Columns.Add("ParentID");

			// Loading runs in the constructor, so a missing or unreadable file fails construction.
			CollectionCategory();

		}

		/// <summary>
		/// 采集目录树,使用本地保存库中的文件
		/// </summary>
		private void CollectionCategory()
		{
			//采集的目录树
			string categoryContext=this.GetCategoryContext();

			//解析数据			
			ArrayList categoryAl = ParseContext.GetHandleGroupResult(categoryContext, @"cats.'(?<ID>[^<']+)'.=.'(?<Text>[^<']+)','(?<ParentID>[^<']+)'.");

			// Each match needs the exact form without spaces, for example
			// `cats['50']=['Novel','0']`, which gives ID "50", Text "Novel" and ParentID "0".
			// Entries in any other form are skipped.
			for (int i=0; i<categoryAl.Count;i++)
			{
				DataRow newRow = m_CategoryDataDT.NewRow();

                newRow["ID"] = ((GroupCollection)categoryAl[i])["ID"].ToString();
                newRow["Text"] = ((GroupCollection)categoryAl[i])["Text"].ToString();
                newRow["ParentID"] = ((GroupCollection)categoryAl[i])["ParentID"].ToString();


				m_CategoryDataDT.Rows.Add(newRow);
			}
		}

		/// <summary>
		/// 取得淘宝的目录树信息
		/// </summary>
		/// <returns></returns>
		private string GetCategoryContext()
		{
			// The file is resolved relative to the application's startup folder.
			string fileName = System.Windows.Forms.Application.StartupPath+"\\SystemData\\TaobaoCategory.txt";
            return Util.GetFileContext(fileName, CodePage);
		}

		[System.Diagnostics.Conditional("DEBUG")]
		private void PrintTaobaoCategory()
		{
			for (int i=0; i<m_CategoryDataDT.Rows.Count;i++)
			{
			}
		}
		//根目录，即：父节点为0
		public DataView GetRootCategory()
		{
			return GetChildCategory("0");
		}

		public DataView GetChildCategory(string ID)
		{
			// Filtering a copy keeps each returned view independent, so one caller's filter or
			// edits don't affect later calls.
			DataView categoryDV = m_CategoryDataDT.Copy().DefaultView;
			// Single quotes are doubled for RowFilter syntax, and a null ID is treated as an empty
			// string.
			categoryDV.RowFilter = "ParentID = '"+(ID ?? "").Replace("'", "''")+"'";

			return categoryDV;
		}



	}
}
