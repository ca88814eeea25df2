using System;
using System.Collections;
using BookInfoCollection.Action.Object;
using DraraRia.Common;
using System.Text;


namespace BookInfoCollection.Action.Storage
{
	/// <summary>
	/// 存储到ACCESS数据库
	/// </summary>
	public class AccessDataStorage:DataStorage
	{
		string m_TableName;
		DraraRia.Common.IDBOperator m_DBOperator;
        string taobaoCategoryID;

        public string ImagePathFlag;
		
		public AccessDataStorage(ArrayList dataUnitAL):base(dataUnitAL)
		{
			m_DBOperator = Global.GetDBOperator();
		}
		
		public string TableName
		{
			set{m_TableName = value;}
			get{return m_TableName;}			
		}

        public string TaobaoCategoryID
        {
            set { taobaoCategoryID = value; }
            get { return taobaoCategoryID; }
        }

        /// <summary>
        /// tagObject must be non-null. Its ToString() becomes the category id written to Reserve1.
        /// </summary>
        public override void Save(string storageName,object tagObject)
        {
            taobaoCategoryID = tagObject.ToString();
            Save(storageName);
        }

        public override void Save(string storageName)
		{
			// Each data unit becomes one INSERT. An item becomes a column only when Name and Value
			// are non-null, RequireSave is set and Name is not blank.
			m_TableName = storageName;
            for (int i = 0; i < m_DataUnitAL.Count; i++)
            {
                ArrayList dataUnit = (ArrayList)m_DataUnitAL[i];
                string sql = "insert into " + m_TableName;
                StringBuilder fields = new StringBuilder();
                StringBuilder vals = new StringBuilder();
                for (int n = 0; n < dataUnit.Count; n++)
                {
                    O_CollectionItem dataItem = (O_CollectionItem)dataUnit[n];
                    if (dataItem.Name != null && dataItem.Value != null
                        && dataItem.RequireSave && dataItem.Name.Trim() != "")
                    {
                        if (fields.Length != 0) { fields.Append(","); vals.Append(","); }
                        fields.Append(dataItem.Name);
                        // Only values whose runtime type is exactly int or double go in unquoted.
                        // Every other type, including other numeric types, is quoted and passed
                        // through FormatSql.
                        if (dataItem.Value.GetType() == typeof(int) || dataItem.Value.GetType() == typeof(Double))
                        {
                            if (dataItem.Value.ToString() == "") vals.Append("0"); else vals.Append(dataItem.Value.ToString());
                        }
                        else
                        {
                            vals.Append("'");
                            // An empty CheapPrice is stored as '0' rather than ''.
                            if (dataItem.Name == "CheapPrice")
                            {
                                if (dataItem.Value.ToString() == "") vals.Append("0"); else vals.Append(DraraRia.Common.Util.FormatSql(dataItem.Value.ToString()));
                            }
                            else
                                vals.Append(DraraRia.Common.Util.FormatSql(dataItem.Value.ToString()));
                            vals.Append("'");
                        }
                    }
                }
                // A unit with no saveable items issues no INSERT, so the four fixed columns never
                // stand alone.
                if (fields.ToString() != "")
                {
                    fields.Append(",CollectionDate");
                    fields.Append(",DataSourceText");
                    fields.Append(",Reserve1");
                    fields.Append(",Reserve4");
                    // The date is written as yyyy-MM-dd. CategoryText is static, so every row gets
                    // the same value. Null values are stored as empty strings.
                    vals.Append(",'" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                    vals.Append(",'" + DraraRia.Common.Util.FormatSql(O_CollectionItem.CategoryText ?? "") + "'");
                    vals.Append(",'" + DraraRia.Common.Util.FormatSql(taobaoCategoryID ?? "") + "'");
                    vals.Append(",'" + DraraRia.Common.Util.FormatSql(this.ImagePathFlag ?? "") + "'");
                    sql += " ( ";
                    sql += fields.ToString();
                    sql += " ) values ( ";
                    sql += vals.ToString();
                    sql += " ) ";
                    // Each unit is executed as its own statement.
                    this.m_DBOperator.Exec(sql);
                }
            }
		}
	}
}
