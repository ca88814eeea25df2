/*
 * Exports a range of rows from an in-memory book table into one or more .xls workbooks through the
 * Jet OLE DB provider. CreateKfzDataFile splits rows BeginPos..EndPos into chunks of
 * KfzSetting.FileMaxRecordCount. For each chunk it copies a sample workbook to a new numbered file
 * and inserts one parameterized row per book into sheet test1. AddValue keeps the placeholder list
 * and the parameter collection in step, and GetRemark builds an HTML-style description from the
 * row. KfzSetting must be assigned first, and PriceType picks the source price column that the
 * sale price is derived from.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using DraraRia.Common;
using System.Windows.Forms;
using DraraRia.Common.CsvLib;
using BookInfoCollection.Action.Object;
namespace BookInfoCollection.Action
{
    /// <summary>
    /// 写入孔夫子资料内容
    /// </summary>
    public class KfzFile
    {
        private string m_DataSourceFileName;
        private string m_KfzDataFileName;
        private DataTable m_DataSourceDT;
        private int m_BeginPos;
        private int m_EndPos;
        private int m_PriceType;
        protected string m_ImagePath = Global.ImagePath;
        /// <summary>
        /// Supplies the book type, title prefix, discount, stock and rows per file;
        /// CreateKfzDataFile reads it directly, so it must be set before the export.
        /// </summary>
        private BookInfoCollection.Action.Object.O_KfzSetting m_KfzSetting;
        /// <summary>
        /// 从内存生成孔夫子导入文件
        /// </summary>
        /// <param name="dataSourceDT"></param>
        /// <param name="kfzDataFileName"></param>
        public KfzFile(DataTable dataSourceDT, string kfzDataFileName)
        {
            m_KfzDataFileName = kfzDataFileName;
            m_DataSourceDT = dataSourceDT;
            m_BeginPos = 0;
            // By default the whole table is exported. With zero rows, EndPos is -1, rowCount
            // becomes 0 and no file is created.
            m_EndPos = dataSourceDT.Rows.Count - 1;
        }
        public int PriceType
        {
            get { return m_PriceType; }
            set { m_PriceType = value; }
        }
        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }
        public int BeginPos
        {
            set { m_BeginPos = value; }
        }
        public int EndPos
        {
            set
            {
                // Values at or past the row count are clamped to the last row index; e.g. with 120
                // rows, EndPos = 500 stores 119. Smaller values are kept as given.
                if (value < m_DataSourceDT.Rows.Count)
                {
                    m_EndPos = value;
                }
                else
                {
                    m_EndPos = m_DataSourceDT.Rows.Count - 1;
                }
            }
        }
        public O_KfzSetting KfzSetting
        {
            get { return m_KfzSetting; }
            set { m_KfzSetting = value; }
        }
        /// <summary>
        /// 将孔夫子资料写入"Excle" 资料文件
        /// </summary>
        public void CreateKfzDataFile()
        {
            #region "数据过多则分文件存储"
            int fileIndex = 1;
            int fileCount;

            // Must be positive, since zero makes the modulo below throw DivideByZeroException.
            int fileMaxRecordCount = m_KfzSetting.FileMaxRecordCount;
            int rowCount = m_EndPos - m_BeginPos + 1; //只写入 BeginPos 到 EndPos 的行
            // Ceiling division: 250 rows at 100 per file give two full files plus one partial, so
            // fileCount is 3.
            if (rowCount % fileMaxRecordCount == 0)
            {
                fileCount = rowCount / fileMaxRecordCount;
            }
            else
            {
                fileCount = rowCount / fileMaxRecordCount + 1;
            }
            #endregion

            while (fileIndex <= fileCount)
            {
                string templateFilePath = Global.SystemDataPath + @"\Other\Sample.xls";
                // Every chunk gets its own file, numbered from 1 and carrying the caller's base
                // name.
                string dataFileName = Application.StartupPath + @"\Data\Other\Kongfuzi_" + fileIndex + @"_"
                    + m_KfzDataFileName + @".xls";

                // Jet 4.0 with Excel 8.0 properties opens the copied .xls as a database whose
                // sheets are tables, addressed as [sheet$] in the INSERT.
                string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + dataFileName + ";" + "Extended Properties=Excel 8.0;";
                OleDbCommand myCmd = new OleDbCommand();
                StringBuilder valueString = new StringBuilder();
                // The sample workbook supplies the sheet and header the INSERT targets. File.Copy
                // without overwrite throws if the target already exists, e.g. from an earlier
                // export with the same base name.
                System.IO.File.Copy(templateFilePath, dataFileName);

                OleDbConnection myConn = new OleDbConnection(strConn);
                myConn.Open();
                myCmd.Connection = myConn;

                // Column order must match the order of the AddValue calls below, because OLE DB
                // binds ? parameters by position. The bracketed name is needed because of the
                // parentheses in it.
                string colString = "种类,书名,作者,出版社,出版时间,印刷时间,页数,印张,开本,装订,[印量(千)],品相,原价,售价,库存量,描述,是否新书,ISBN号";




                // File fileIndex covers rows BeginPos+(fileIndex-1)*max up to
                // BeginPos+fileIndex*max-1. E.g. with BeginPos 0, EndPos 249 and max 100, file 3
                // starts at 200 and the check below stops it after row 249.
                for (int i = m_BeginPos + (fileIndex - 1) * fileMaxRecordCount; i < m_BeginPos + fileIndex * fileMaxRecordCount; i++)
                {
                    if (i > m_EndPos)
                    {
                        break;
                    }
                    string publishDate;
                    try
                    {
                        // A CreateDate such as "2005.3" becomes "2005-3-01" and is reformatted as
                        // "2005-03-01". Anything that fails to parse falls back to today's date,
                        // and the same value fills both date columns.
                        publishDate = System.Convert.ToDateTime(m_DataSourceDT.Rows[i]["CreateDate"].ToString().Replace(".", "-") + "-01").ToString("yyyy-MM-dd");
                    }
                    catch
                    {
                        publishDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                    }

                    // The command and the builder are reused across rows, so both are emptied
                    // before each row's 18 values are added.
                    valueString.Remove(0, valueString.Length);
                    myCmd.Parameters.Clear();
                    //种类
                    AddValue(myCmd, valueString, m_KfzSetting.BookType);

                    //书名

                    //datatable 根据数据源格式修改而改变。
                    AddValue(myCmd, valueString, m_KfzSetting.BookPrefix + m_DataSourceDT.Rows[i]["BookName"].ToString());
                    //作者
                    AddValue(myCmd, valueString, m_DataSourceDT.Rows[i]["Author"].ToString().Trim());
                    //出版社
                    AddValue(myCmd, valueString, m_DataSourceDT.Rows[i]["PressName"].ToString().Trim());
                    //出版时间
                    AddValue(myCmd, valueString, publishDate);
                    //印刷时间
                    AddValue(myCmd, valueString, publishDate);
                    //页数
                    AddValue(myCmd, valueString, m_DataSourceDT.Rows[i]["BookCount"].ToString().Trim());
                    //印张
                    AddValue(myCmd, valueString, "");
                    //开本
                    AddValue(myCmd, valueString, "");
                    //装订
                    AddValue(myCmd, valueString, m_DataSourceDT.Rows[i]["Package"].ToString().Trim());
                    //印量(千)
                    try
                    {
                        // PrintCount may be missing from the source; then the indexer throws and
                        // an empty value is inserted instead.
                        AddValue(myCmd, valueString, m_DataSourceDT.Rows[i]["PrintCount"].ToString().Trim());
                    }
                    catch
                    {
                        AddValue(myCmd, valueString, "");
                    }
                    //品相(1全新,2九五,3九成,4九成以下)
                    AddValue(myCmd, valueString, "0");
                    //原价
                    AddValue(myCmd, valueString, m_DataSourceDT.Rows[i]["Price"].ToString().Trim());
                    //售价
                    if (m_PriceType == 0)
                    {
                        AddValue(myCmd, valueString, (System.Convert.ToDouble(m_DataSourceDT.Rows[i]["Price"].ToString()) * m_KfzSetting.Discount).ToString("F2"));
                    }
                    else if (m_PriceType == 1)
                    {
                        AddValue(myCmd, valueString, (System.Convert.ToDouble(m_DataSourceDT.Rows[i]["CheapPrice"].ToString()) * m_KfzSetting.Discount).ToString("F2"));
                    }
                    else
                    {
                        AddValue(myCmd, valueString, (System.Convert.ToDouble(m_DataSourceDT.Rows[i]["VipPrice"].ToString()) * m_KfzSetting.Discount).ToString("F2"));
                    }
                    //库存
                    AddValue(myCmd, valueString, m_KfzSetting.Stock);
                    //备注及描写
                    AddValue(myCmd, valueString, GetRemark(m_DataSourceDT.Rows[i]).Trim());

                    //是否新书
                    AddValue(myCmd, valueString, "1");
                    //ISBN号
                    AddValue(myCmd, valueString, m_DataSourceDT.Rows[i]["Code"].ToString().Trim());

                    // The row's values travel only as parameters; the SQL text holds just the
                    // column names and ? placeholders.
                    string sqlStr = @"INSERT INTO [test1$] (" + colString + " ) VALUES(" + valueString + ")";
                    myCmd.CommandText = sqlStr;
                    myCmd.ExecuteNonQuery();
                }
                // Closing after each chunk releases the workbook before the next file is copied
                // and opened.
                myConn.Close();
                fileIndex++;
            }

        }
        private void AddValue(OleDbCommand cmd, StringBuilder valueString, string value)
        {
            if (valueString.Length > 0)
            {
                valueString.Append(",");
            }
            valueString.Append("?");
            cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, value ?? "");
        }
        private string GetRemark(DataRow dataDR)
        {
            // Replace affects every occurrence, so [Code] is filled in both places in this
            // template.
            string remarkModel = "作者：[Author]<br>品号：[Code]<br>";
            remarkModel += "开本：[BookStyle]<br>出版社：[PressName]<br>";
            remarkModel += "出版日期：[CreateDate]<br>定价：[Price]元<br>";
            remarkModel += "条码：[Code]<br>商品特征：常销书<br>";
            string remark = remarkModel;
            remark = remark.Replace("[Code]", dataDR["Code"].ToString().Trim());
            remark = remark.Replace("[Author]", dataDR["Author"].ToString().Trim());
            // Tokens not in the template ([Type], [Package], [Remark], [PrintBookCount],
            // [PrintCount], [PrintVersion], [Kind]) leave the text unchanged. Package, Remark and
            // PrintVersion are still read, so those columns must exist; only PrintCount is
            // guarded.
            remark = remark.Replace("[Type]", "");
            remark = remark.Replace("[BookStyle]", "");
            remark = remark.Replace("[Package]", dataDR["Package"].ToString().Trim());
            remark = remark.Replace("[PressName]", dataDR["PressName"].ToString().Trim());
            remark = remark.Replace("[CreateDate]", dataDR["CreateDate"].ToString());
            remark = remark.Replace("[PrintBookCount]", "");
            remark = remark.Replace("[Remark]", dataDR["Remark"].ToString().Trim());
            remark = remark.Replace("[Price]", dataDR["Price"].ToString().Trim());
            try
            {
                remark = remark.Replace("[PrintCount]", dataDR["PrintCount"].ToString().Trim());
            }
            catch
            {
            }
            remark = remark.Replace("[PrintVersion]", dataDR["PrintVersion"].ToString().Trim());
            remark = remark.Replace("[Kind]", "");
            return remark;
        }
        private void CreateDataFile(DataTable dataFileDT)
        {
            CsvStreamWriter csvStreamWriter = new CsvStreamWriter(m_KfzDataFileName);
            csvStreamWriter.AddData(dataFileDT, 1);
            csvStreamWriter.Save();
        }
    }
}
