/*
 * Builds and runs a query on tb_Website through Global's database operator, returning one site or
 * all sites ordered by name.
 */
namespace BookInfoCollection.Action
{
	using System;
	using System.Data;

	/// <summary>
	/// WebsiteList 的摘要说明。
	/// </summary>
	public class WebsiteList
	{
		public WebsiteList()
		{

		}

        /// <summary>
        /// 获取书籍网站数据
        /// </summary>
        /// <param name="websiteID"></param>
        /// <returns></returns>
        public DataTable GetWebsiteInfo(string websiteID)
        {
            string strSQL = "select ID,Name,Remark,Url,CollectionTemplate,WebsiteTemplate,AssemblyName from tb_Website ";
            // 0 = 0 lets each later filter start with "and".
            strSQL += " where 0 = 0 ";
            if(websiteID != null && websiteID.Trim() != "")
            {
                long nowID;
                // Only a value that parses as a long reaches the SQL, e.g. " 12 " adds ID = 12;
                // other non-blank text adds 1 = 0 and yields no rows, while null or blank returns
                // every row.
                if (long.TryParse(websiteID.Trim(), out nowID))
                {
                    strSQL += " and ID = " + nowID.ToString();
                }
                else
                {
                    strSQL += " and 1 = 0 ";
                }
            }
            strSQL += " order by [Name] asc ";
            DataSet queryResult = Global.GetDBOperator().Query(strSQL);
            return queryResult.Tables[0];
        }
	}
}
