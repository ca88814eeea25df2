/*
 * Queries the collected book table for a fixed list of export columns, filtered by an
 * O_SearchCondition, and returns the result with the column captions inserted as the first data
 * row. GetWhereCondition turns each filled-in search field into an AND clause appended to a
 * condition that is always true.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using BookInfoCollection.Action.Object;
using DraraRia.Common;

namespace BookInfoCollection.Action.Export
{
	/// <summary>
	/// 用以导出执行导出任务之类的类
	/// </summary>
	public class DataLoader
	{
		private O_SearchCondition m_NowSearchCondition;
		public DataLoader(O_SearchCondition nowSearchCondition)
		{
			m_NowSearchCondition = nowSearchCondition;
		}

		/// <summary>
		/// 外面调用的方法之一，专门处理导出方法，以新确定的格式导出来。
		/// </summary>
		/// <returns></returns>
		public DataTable GetData()
		{
			string sqlCmd = "select ";

			// Price and CheapPrice are selected as text, so the string captions of the title row
			// fit every column.
			sqlCmd += "BookName,cstr(Price) as Price,Author,Code,AuthorSummary,";
			sqlCmd += "PressName,BookLocalImgName,BookIllustrationLocalImgName,Url,";
			sqlCmd += "Kind,cstr(CheapPrice) as CheapPrice,Package,PrintBookCount,PrintCount, ";
			sqlCmd += "BookStyle,BookCount,PrintVersion,Remark,Country,";
			sqlCmd += "EditRecommend,BookCatalog ";

			sqlCmd = sqlCmd + " from " + Global.DataTableName + " where " + GetWhereCondition();

			DataTable dataTable = Global.GetDBOperator().Query(sqlCmd).Tables[0];
			// 生成标题行
			DataRow titleRow = dataTable.NewRow();
			for (int i = 0; i < dataTable.Columns.Count; i++) 
			{
				titleRow[i] = dataTable.Columns[i].Caption;
			}
			// The title row becomes row 0, so callers get the headers as ordinary data.
			dataTable.Rows.InsertAt(titleRow,0); // 在第一行插入标题行。

			return dataTable;
		}

		private  string GetWhereCondition()
		{
			StringBuilder searchSqlStr = new StringBuilder();
			// Starts with an always-true clause so every filter can begin with AND; with no
			// filters set, every row is returned.
			searchSqlStr.Append(" 0 = 0");
			// Text filters use LIKE '%value%' after FormatSql; Category is matched against the
			// DataSourceText column.
			if (!Util.IsNull( m_NowSearchCondition.BookName)) 
			{
				searchSqlStr.Append(" AND BookName like ");
				searchSqlStr.Append("'%" );
				searchSqlStr.Append(DraraRia.Common.Util.FormatSql(m_NowSearchCondition.BookName));
				searchSqlStr.Append("%'" );
			}

			if (!Util.IsNull(m_NowSearchCondition.Author)) 
			{
				searchSqlStr.Append(" AND Author like ");
				searchSqlStr.Append("'%" );
				searchSqlStr.Append(DraraRia.Common.Util.FormatSql(m_NowSearchCondition.Author));
				searchSqlStr.Append("%'" );
			}

			if (!Util.IsNull(m_NowSearchCondition.PressName)) 
			{
				searchSqlStr.Append(" AND PressName like ");
				searchSqlStr.Append("'%" );
				searchSqlStr.Append(DraraRia.Common.Util.FormatSql(m_NowSearchCondition.PressName));
				searchSqlStr.Append("%'" );
			}

			if (! Util.IsNull(m_NowSearchCondition.Category)) 
			{
				searchSqlStr.Append(" AND DataSourceText like ");
				searchSqlStr.Append("'%" );
				searchSqlStr.Append(DraraRia.Common.Util.FormatSql(m_NowSearchCondition.Category));
				searchSqlStr.Append("%'" );
			}

			// Date and price filters apply only when they differ from Global's default values.
			// Example: MaxPrice 50 and MinPrice 10 append Price <= 50 AND Price >= 10.
			if (m_NowSearchCondition.CollectionDate != Global.DefaultDateValue) 
			{
				searchSqlStr.Append(" AND CollectionDate = ");
				searchSqlStr.Append("'");
				searchSqlStr.Append(m_NowSearchCondition.CollectionDate.ToString("yyyy-MM-dd"));
				searchSqlStr.Append("'");
			}

			if (m_NowSearchCondition.MaxPrice != Global.DefaultPriceValue) 
			{
				searchSqlStr.Append(" AND Price <= ");
				searchSqlStr.Append(m_NowSearchCondition .MaxPrice);
			}

			if (m_NowSearchCondition.MinPrice != Global.DefaultPriceValue) 
			{
				searchSqlStr.Append(" AND Price >= ");
				searchSqlStr.Append(m_NowSearchCondition.MinPrice);
			}

			return searchSqlStr.ToString();
		}


	}
}
