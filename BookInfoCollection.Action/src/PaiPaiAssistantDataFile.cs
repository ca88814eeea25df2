/*
 * Builds a CSV import file from a source table and a template CSV. Row 0 of the template holds
 * per-column patterns whose [Caption] tokens are filled from each source row between BeginPos and
 * EndPos. The 商品详情 column gets extra handling: a price/stock image link from GetImageUrl when the
 * user is a price-update user and IfShowPrice is "1", an added image tag when the registration
 * check fails, and a per-row flag from Util.GetUserFlag. The filled table is then written through
 * CsvStreamWriter to the target path.
 */
using System;
using DraraRia.Common;
using System.Data;
using BookInfoCollection.Template;
using DraraRia.Common.CsvLib;
using System.Text.RegularExpressions;
namespace BookInfoCollection.Action
{
    /// <summary>
    /// 写入拍拍助手示范数据
    /// </summary>
    public class PaiPaiAssistantDataFile
    {
        #region "私有变量"
        private string m_DataSourceFileName;
        private string m_AssistantTemplateFileName;
        private string m_AssistantDataFileName;
        private DataTable m_DataSourceDT;
        private DataTable m_AssistantTemplateDT;
        protected string m_ImagePath = Global.ImagePath;
        private int m_BeginPos;
        private int m_EndPos;
        #endregion
        public PaiPaiAssistantDataFile(string dataSourceFileName, string assistantTemplateFileName, string assistantDataFileName)
        {
            m_AssistantTemplateFileName = assistantTemplateFileName;
            m_DataSourceFileName = dataSourceFileName;
            m_AssistantDataFileName = assistantDataFileName;
            m_DataSourceDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_DataSourceFileName), Util.GetFileName(m_DataSourceFileName)).Tables[0];
            m_AssistantTemplateDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_AssistantTemplateFileName), Util.GetFileName(m_AssistantTemplateFileName)).Tables[0];
            // m_BeginPos is not set here and keeps its default of 0, so both constructors start at
            // the first row.
            m_EndPos = m_DataSourceDT.Rows.Count - 1;
        }
        public PaiPaiAssistantDataFile(DataTable dataSourceDT, string assistantTemplateFileName, string assistantDataFileName)
        {
            m_AssistantTemplateFileName = assistantTemplateFileName;
            m_AssistantDataFileName = assistantDataFileName;
            m_DataSourceDT = dataSourceDT;
            m_AssistantTemplateDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_AssistantTemplateFileName), Util.GetFileName(m_AssistantTemplateFileName)).Tables[0];
            m_BeginPos = 0;
            // With an empty source table EndPos is -1 and only the header row is written.
            m_EndPos = dataSourceDT.Rows.Count - 1;

        }
        public int BeginPos
        {
            set { m_BeginPos = value; }
        }
        public int EndPos
        {
            set
            {
                // Values at or beyond the row count become the last index; smaller values are
                // taken as given.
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
        public string ImagePath
        {
            get { return m_ImagePath; }
            set { m_ImagePath = value; }
        }
        /// <summary>
        /// 将资料写入"拍拍助手" 资料文件
        /// </summary>
        public void CreateAssistantDataFile()
        {

            // Registration and price-update status are looked up once per export, not per row.
            bool IsRegit = UserRegiter.UserValidCheck(Util.GetMachineCode(), "");
            DataTable dataFileDT = new DataTable();
            bool isPriceUpdateUser = UserRegiter.IsPriceUpdateUser();
            string priceUpdateUserID = UserRegiter.GetPriceUpdateUserID();

            for (int i = 0; i < m_AssistantTemplateDT.Columns.Count; i++)
            {
                dataFileDT.Columns.Add(m_AssistantTemplateDT.Columns[i].Caption.ToString());
            }
            DataRow dataFileDR = dataFileDT.NewRow();

            string tempData, captionName;
            string url = "";
            string bookName = "";
            string code = "";
            string sellPrice = "";
            for (int i = 0; i < m_AssistantTemplateDT.Columns.Count; i++)
            {
                // The header row repeats the column names as the first data row.
                dataFileDR[i] = m_AssistantTemplateDT.Columns[i].ToString();
            }
            dataFileDT.Rows.Add(dataFileDR);


            // Inclusive range; if BeginPos is greater than EndPos, the file holds only the header
            // row.
            for (int j = m_BeginPos; j <= m_EndPos; j++)
            {

                dataFileDR = dataFileDT.NewRow();
                for (int i = 0; i < m_AssistantTemplateDT.Columns.Count; i++)
                {
                    tempData = m_AssistantTemplateDT.Rows[0][i].ToString();
                    tempData = tempData.Replace("[ImagePath]", m_ImagePath);
                    for (int a = 0; a < m_DataSourceDT.Columns.Count; a++)
                    {
                        // Besides filling tokens, the scan captures Url, BookName, Code and
                        // SellPrice for GetImageUrl. A source without one of those columns leaves
                        // that value empty for every row.
                        captionName = "[" + m_DataSourceDT.Columns[a].Caption + "]";
                        tempData = tempData.Replace(captionName, m_DataSourceDT.Rows[j][a].ToString());
                        if (m_DataSourceDT.Columns[a].Caption == "Url")
                        {
                            url = m_DataSourceDT.Rows[j][a].ToString();
                        }
                        else if (m_DataSourceDT.Columns[a].Caption == "BookName")
                        {
                            bookName = m_DataSourceDT.Rows[j][a].ToString();
                        }
                        else if (m_DataSourceDT.Columns[a].Caption == "Code")
                        {
                            code = m_DataSourceDT.Rows[j][a].ToString();
                        }
                        else if (m_DataSourceDT.Columns[a].Caption == "SellPrice")
                        {
                            sellPrice = m_DataSourceDT.Rows[j][a].ToString();
                        }
                    }
                    // When the registration check fails, an image tag with the row index as a
                    // query value is appended to the 商品详情 cell.
                    if (!IsRegit)
                    {
                        if (m_AssistantTemplateDT.Columns[i].Caption.ToString() == "商品详情")
                        {
                            tempData += "<br /><img alt='网络购物百事通:www.shopguide.example,一站式购物' src='http://www.vendor-one.example/images/shopguidead.gif?ran=" + j.ToString() + "' />";
                        }
                    }
                    if (m_AssistantTemplateDT.Columns[i].Caption.ToString() == "商品详情")
                    {
                        // IfShowPrice is read from the application config for each detail cell; a
                        // missing key or any value other than "1" just removes the [PriceStock]
                        // token.
                        if (isPriceUpdateUser == true && System.Configuration.ConfigurationSettings.AppSettings["IfShowPrice"] == "1")
                        {
                            tempData = tempData.Replace("[PriceStock]", "<img src='" + GetImageUrl(url, bookName, code, sellPrice, priceUpdateUserID) + "'/><br>");
                        }
                        else
                        {
                            tempData = tempData.Replace("[PriceStock]", "");
                        }
                        tempData += Util.GetUserFlag(j);
                    }
                    // The lazy match removes each leftover token separately, e.g. '[x]-[y]' leaves
                    // '-'.
                    tempData = Regex.Replace(tempData, @"\[.+?\]", "");
                    dataFileDR[i] = tempData;
                }
                dataFileDT.Rows.Add(dataFileDR);
            }
            CreateDataFile(dataFileDT);
        }
        private string GetWebsiteUrl()
        {
            return UserRegiter.GetPriceUrl();
        }
        private string GetImageUrl(string url, string bookName, string code, string sellPrice, string priceUpdateUserID)
        {
            string imgUrl = GetWebsiteUrl() + "/pss/PriceStock.aspx?p=[p]&u=[u]&w=[w]&n=[n]&c=[c]&sp=[sp]";
            // Extracts the product id from the url. It drops everything through 'product?id=' (the
            // dot matches any character), then a fixed redirect prefix, then everything through
            // 'prodid=', and cuts at the first '&'. Example: '.../p?product_id=123&a=b' gives
            // '123'.
            string productId = Regex.Replace(url, ".+product.id=", "");
            productId = productId.Replace("http://search.dangdang.com/rd.asp?id=", "");
            productId = Regex.Replace(productId, ".+prodid=", "");
            productId = Regex.Replace(productId, "&.+", "");
            imgUrl = imgUrl.Replace("[p]", productId);
            imgUrl = imgUrl.Replace("[u]", priceUpdateUserID);
            // Title and code are encoded with code page 65001 (UTF-8) before going into the query
            // string; the other values are inserted unchanged.
            imgUrl = imgUrl.Replace("[n]", DraraRia.Common.HtmlPage.GetFormatCodeText(bookName, 65001));
            imgUrl = imgUrl.Replace("[c]", DraraRia.Common.HtmlPage.GetFormatCodeText(code, 65001));
            imgUrl = imgUrl.Replace("[sp]", sellPrice);
            // [w] is 1 when the url contains the same host as the redirect prefix stripped above,
            // otherwise 0.
            if (url.IndexOf("dangdang.com") != -1)
            {
                imgUrl = imgUrl.Replace("[w]", "1");
            }
            else
            {
                imgUrl = imgUrl.Replace("[w]", "0");
            }
            return imgUrl;
        }
        private void CreateDataFile(DataTable dataFileDT)
        {
            CsvStreamWriter csvStreamWriter = new CsvStreamWriter(m_AssistantDataFileName);
            csvStreamWriter.AddData(dataFileDT, 1);
            csvStreamWriter.Save();
        }
    }
}
