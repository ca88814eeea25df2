/*
 * Builds a CSV data file from a source table and a template CSV. The template's column captions
 * become the output columns. Its first data row holds one pattern per column, whose [Name] tokens
 * are filled from each source row in turn. The constructors load the template, and in the first
 * form also the source, through CsvStreamReader. ImagePath, BigCategory, SmallCategory and
 * ShowColIndex are read while cells are filled, so they must be set before CreateDataFile. That
 * method shapes the table with GetDataStruct and hands it to the private overload for writing.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Windows.Forms;
using BookInfoCollection.Template;
using DraraRia.Common;
using DraraRia.Common.CsvLib;
using BookInfoCollection.Action.Object;

namespace BookInfoCollection.Action
{
    /// <summary>
    /// 写入数据文件
    /// </summary>
    public class JiaDataFile
    {
        private string m_DataSourceFileName;
        private string m_TemplateFileName;
        private string m_DataFileName;
        private DataTable m_DataSourceDT;
        private DataTable m_TemplateDT;
        /// <summary>
        /// Starts as Global.ImagePath and replaces the [ImagePath] token in every pattern.
        /// </summary>
        protected string m_ImagePath = Global.ImagePath;
        private string m_BigCategory;
        private string m_SmallCategory;
        /// <summary>
        /// When true, a cell left empty after substitution gets its 1-based column number instead.
        /// </summary>
        private bool m_ShowColIndex = true;
        /// <summary>
        /// 采集文件
        /// </summary>
        /// <param name="dataSourceFileName">数据源文件名</param>
        /// <param name="templateFileName">模板文件名</param>
        /// <param name="dataFileName">待导入商品数据</param>
        public JiaDataFile(string dataSourceFileName,string templateFileName, string dataFileName)
        {
            m_TemplateFileName = templateFileName;
            m_DataSourceFileName = dataSourceFileName;
            m_DataFileName = dataFileName;
            // Both CSVs are read eagerly here, so a missing or unreadable file fails in the
            // constructor rather than in CreateDataFile.
            m_DataSourceDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_DataSourceFileName), Util.GetFileName(m_DataSourceFileName)).Tables[0];
            m_TemplateDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_TemplateFileName), Util.GetFileName(m_TemplateFileName)).Tables[0];
         }
        public JiaDataFile(DataTable dataSourceDT, string templateFileName, string dataFileName)
        {
            m_TemplateFileName = templateFileName;
            m_DataFileName = dataFileName;
            m_DataSourceDT = dataSourceDT;
            m_TemplateDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_TemplateFileName), Util.GetFileName(m_TemplateFileName)).Tables[0];

        }
        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }
        public string BigCategory
        {
            get { return m_BigCategory; }
            set { m_BigCategory = value; }
        }
        public string SmallCategory
        {
            get { return m_SmallCategory; }
            set { m_SmallCategory = value; }
        }
        public bool ShowColIndex
        {
            get { return m_ShowColIndex; }
            set { m_ShowColIndex = value; }
        }
        /// <summary>
        /// 创建资料文件
        /// </summary>
        public void CreateDataFile()
        {

            DataTable dataFileDT = GetDataStruct();
            DataRow dataFileDR = dataFileDT.NewRow();
            string tempData;
            string colCaption;
            //添加首行数据
            for (int i = 0; i < m_TemplateDT.Columns.Count; i++)
            {
                // The first output row repeats the template's column names, so the written file
                // starts with them as data.
                dataFileDR[i] = m_TemplateDT.Columns[i].ToString();
            }
            dataFileDT.Rows.Add(dataFileDR);
            //添加其他数据
            for (int j = 0; j < m_DataSourceDT.Rows.Count; j++)
            {
                dataFileDR = dataFileDT.NewRow();
                for (int i = 0; i < m_TemplateDT.Columns.Count; i++)
                {
                    // Row 0 of the template is the pattern row and each source row reuses it;
                    // later template rows are ignored.
                    tempData = m_TemplateDT.Rows[0][i].ToString();
                    tempData = tempData.Replace("[ImagePath]", m_ImagePath);
                    for (int a = 0; a < m_DataSourceDT.Columns.Count; a++)
                    {
                        colCaption = "[" + m_DataSourceDT.Columns[a].Caption + "]";
                        // [BigCategory] and [SmallCategory] match only as the whole cell. The
                        // check sits inside the column loop, so after the swap, later iterations
                        // run Replace on the category value. If the category is null and more
                        // source columns follow, that Replace throws and the catch empties the
                        // cell.
                        if (tempData == "[BigCategory]")
                        {
                            tempData = m_BigCategory;
                        }
                        else if (tempData == "[SmallCategory]")
                        {
                            tempData = m_SmallCategory;
                        }
                        else
                        {
                            try
                            {
                                tempData = tempData.Replace(colCaption, m_DataSourceDT.Rows[j][a].ToString());
                            }
                            catch
                            {
                                tempData = "";
                            }
                        }
                    }
                    // Strips any token that found no source column. The quantifier is greedy and
                    // may span up to 15 characters, so '[x]-[y]' is removed as one match, dash
                    // included.
                    tempData = Regex.Replace(tempData, @"\[[^^]{1,15}\]", "");

                    if (tempData == "" && m_ShowColIndex)
                    {
                        // Example: with ShowColIndex on, an empty third column becomes "3".
                        tempData = (i + 1).ToString();
                    }
                    dataFileDR[i] = tempData;
                }
                dataFileDT.Rows.Add(dataFileDR);
            }


            CreateDataFile(dataFileDT);
        }

        /// <summary>
        /// 由模板控制结构
        /// </summary>
        /// <returns></returns>
        private DataTable GetDataStruct()
        {

            DataTable tempDT = new DataTable();
            for (int i = 0; i < m_TemplateDT.Columns.Count; i++)
            {
                // Columns are named after the template captions, so the output keeps the
                // template's column count and order, which the positional writes in CreateDataFile
                // rely on.
                tempDT.Columns.Add(m_TemplateDT.Columns[i].Caption.ToString());
            }
            return tempDT;
        }
        private void CreateDataFile(DataTable dataFileDT)
        {
            CsvStreamWriter csvStreamWriter = new CsvStreamWriter(m_DataFileName);
            csvStreamWriter.AddData(dataFileDT, 1);
            csvStreamWriter.Save();
        }
    }
}
