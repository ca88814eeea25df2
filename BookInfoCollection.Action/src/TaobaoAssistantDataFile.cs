/*
 * Builds an upload data file for a shop assistant tool by filling a CSV template with each row of
 * a source table. A constructor loads the template and either reads the source CSV or takes a
 * ready DataTable, and sets the row range to cover every source row. CreateAssistantDataFile then
 * takes each template column's pattern from template row 0 and substitutes `[Caption]`
 * placeholders with the row's values. It also applies registration, price-update and
 * keyword-filter rules, strips leftover bracketed tokens, and hands the table to CreateDataFile.
 * CreateDataFile picks the encoding and writer options by CreateFileType.
 */
using System;
using System.Data;
using DraraRia.Common.CsvLib;
using System.Configuration;
using System.Text.RegularExpressions;
using DraraRia.Common;

namespace BookInfoCollection.Action
{
	/// <summary>
	///根据csv类型的数据文件和数据模版，生成淘宝数据上传的数据文件
	/// </summary>
	public class TaobaoAssistantDataFile
	{
        private string m_DataSourceFileName;    //原始数据文件名
        private string m_AssistantTemplateFileName; //淘宝模板文件名
        private string m_AssistantDataFileName; //淘宝数据文件名
        private DataTable m_DataSourceDT;       //原始数据
        private DataTable m_AssistantTemplateDT;    //淘宝模板文件
        /// <summary>
        /// Inclusive range of source rows to export. Both constructors set the end to the last row
        /// index, so an empty source gives -1: the loop never runs and only the two header rows are
        /// written.
        /// </summary>
        private int m_BeginPos = 0;
        private int m_EndPos = 0;
        private string m_NOUseKeyWord = null;   //不有显示的关健字

        //图像地址
        protected string m_ImagePath = Global.ImagePath;

        /// <summary>
        /// Read by CreateDataFile to choose the encoding and writer options; values 0 to 4 each
        /// write a file, and any other value writes nothing. Value 0 also turns on the extra
        /// description-column placeholders.
        /// </summary>
        private int m_CreateFileType = 0;    //创建文件浏览器，0为淘宝，1,2 为拍拍，



        public TaobaoAssistantDataFile(string dataSourceFileName, string assistantTemplateFileName, string assistantDataFileName)
        {
            m_AssistantTemplateFileName = assistantTemplateFileName;
            m_DataSourceFileName = dataSourceFileName;
            m_AssistantDataFileName = assistantDataFileName;

            //读取数据文件
            m_DataSourceDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_DataSourceFileName), Util.GetFileName(m_DataSourceFileName)).Tables[0];

            //读取模版文件
            m_AssistantTemplateDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_AssistantTemplateFileName), Util.GetFileName(m_AssistantTemplateFileName)).Tables[0];
            // BeginPos keeps its initializer of 0 here, so by default every source row is
            // exported.
            m_EndPos = m_DataSourceDT.Rows.Count - 1;
        }

        public TaobaoAssistantDataFile(DataTable dataSourceDT, string assistantTemplateFileName, string assistantDataFileName)
        {
            m_AssistantTemplateFileName = assistantTemplateFileName;
            m_AssistantDataFileName = assistantDataFileName;

            m_DataSourceDT = dataSourceDT;

            //读取模版文件
            m_AssistantTemplateDT = CsvStreamReader.GetDataFromCSV(Util.GetFilePath(m_AssistantTemplateFileName), Util.GetFileName(m_AssistantTemplateFileName)).Tables[0];

            m_BeginPos = 0;
            m_EndPos = dataSourceDT.Rows.Count - 1;
        }

        public int BeginPos
        {
            // Stored as given; together with EndPos it bounds the inclusive row loop in
            // CreateAssistantDataFile.
            set { m_BeginPos = value; }
        }

        public int EndPos
        {
            set 
            {
                // Clamps to the last row index: with 10 source rows, setting 15 stores 9, while
                // setting 4 stores 4.
                if (value < m_DataSourceDT.Rows.Count)
                {
                    m_EndPos = value;
                }
                else
                {
                    m_EndPos = m_DataSourceDT.Rows.Count-1;
                }
            }
        }

        #region 属性
        /// <summary>
        /// 不有显示的关健字
        /// </summary>
        public string NOUseKeyWord
        {
            get{ return m_NOUseKeyWord; }
            set{ m_NOUseKeyWord = value; }
        }

        /// <summary>
        /// 图像地址
        /// </summary>
        public string ImagePath
        {
            get{ return m_ImagePath; }
            set{ m_ImagePath = value; }
        }
        #endregion

        /// <summary>
        /// 根据模板详细内容生成物品详细内容，为一数据集合
        /// </summary>
        public void CreateAssistantDataFile()
        {
            //读取注册信息
            bool reg = UserRegiter.UserValidCheck( Util.GetMachineCode(),"");
            int i = 0;

            //创建淘宝数据表结构
            DataTable dataFileDT = new DataTable();
            // These values and the ClientService setting are read once per call and reused for
            // every row.
            bool ifShowPriceAndStock = UserRegiter.IsPriceUpdateUser();
            string priceUpdateUserID =UserRegiter.GetPriceUpdateUserID();
            string clientService = new SystemSet().ReadData("ClientService");

            //创建第一行的标题
            for (i = 0; i<m_AssistantTemplateDT.Columns.Count ; i++)
            {
                // Output columns take the template's captions, so the output has as many columns
                // as the template, in the same order.
                dataFileDT.Columns.Add(m_AssistantTemplateDT.Columns[i].Caption.ToString());
            }

            DataRow newData = dataFileDT.NewRow();

            string newValue;
            string columnName;

            string url = "";
            string bookName ="";
            string code = "";
            string sellPrice = "";

            //填充第一行
            for (int j= 0; j <m_AssistantTemplateDT.Columns.Count ; j++)
            {
                // The first output row repeats each template column's name as text, ahead of the
                // generated records.
                newData[j] = m_AssistantTemplateDT.Columns[j].ToString();
            }
            dataFileDT.Rows.Add(newData);


            //循环，填充淘宝数据表
            for (int k = m_BeginPos; k <= m_EndPos; k++)
            {
                newData = dataFileDT.NewRow();

                //替代相应的信息
                //1，找出相应的模版中的标题行数据（数据字符），如：[标题],<标题>，如果找不到就跳过
                for (int j = 0; j < m_AssistantTemplateDT.Columns.Count; j++ )
                {
                    // Template row 0 is the pattern for every record, and `[ImagePath]` is
                    // expanded before any source column is substituted.
                    newValue = m_AssistantTemplateDT.Rows[0][j].ToString();
                    newValue = newValue.Replace("[ImagePath]",m_ImagePath);

                    for (i = 0; i < m_DataSourceDT.Columns.Count; i++)
                    {
                        columnName ="["+ m_DataSourceDT.Columns[i].Caption+"]";
                        // Each source column replaces its own bracketed caption. For example, a
                        // pattern "Title: [BookName]" with BookName "Poems" becomes "Title:
                        // Poems". Text that matches no column stays bracketed until the later
                        // strip.
                        newValue =newValue.Replace(columnName, m_DataSourceDT.Rows[k][i].ToString());

                        
                        //价格更新功能使用的字段.因价格更新使用的URL中有Url,BookName,Code,SellPrice这几个字段，
                        //为方便处理，特单独保存这些字段的值.
                        if (m_DataSourceDT.Columns[i].Caption == "Url")
                        {
                            // The four captured values feed GetImageUrl and GetRecommendImageUrl
                            // below. If a column is absent, its value stays an empty string.
                            url = m_DataSourceDT.Rows[k][i].ToString();
                        }
                        else if (m_DataSourceDT.Columns[i].Caption == "BookName")
                        {
                            bookName = m_DataSourceDT.Rows[k][i].ToString();
                        }
                        else if (m_DataSourceDT.Columns[i].Caption == "Code")
                        {
                            code = m_DataSourceDT.Rows[k][i].ToString();
                        }
                        else if (m_DataSourceDT.Columns[i].Caption == "SellPrice")
                        {
                            sellPrice = m_DataSourceDT.Rows[k][i].ToString();
                        }
                    }

                    // When the registration check fails, the description column gets an image tag
                    // appended, with the row index k in its query string.
                    if (!reg && m_AssistantTemplateDT.Columns[j].Caption.ToString() == "宝贝描述")
                    {
                        newValue = newValue + "<br /><img alt='网络购物百事通:www.shop-guide.example,一站式购物' src='http://www.ad-server.example/images/banner.gif?ran=" + k.ToString() + "' />";
                    }

                    //APP不更新量描述,说明：只有淘宝助手及拍拍助手才有此功能
                    if (m_CreateFileType == 0 &&  m_AssistantTemplateDT.Columns[j].Caption.ToString() == "宝贝描述")
                    {
                        //价格更新区
                        if (ifShowPriceAndStock && ConfigurationSettings.AppSettings["IfShowPrice"] == "1")  //是否为价格更新用户
                        {
                            // This block runs only for file type 0 on the description column.
                            // `[PriceStock]` becomes an image only when the user is a price-update
                            // user and the IfShowPrice setting is "1"; otherwise it is removed.
                            // After that, `[ClientService]` and `[ZCRecommend]` are filled, and
                            // the row's user flag is appended.
                            newValue = newValue.Replace("[PriceStock]","<img src='"+GetImageUrl(url,bookName,code,sellPrice,priceUpdateUserID)+"'/><br>");
                        }
                        else
                        {
                            newValue = newValue.Replace("[PriceStock]","");
                        }

                        //售后服务
                        newValue =newValue.Replace("[ClientService]",clientService);

                        //典藏推荐
                        newValue = newValue.Replace("[ZCRecommend]",
                            "<img src='"+GetRecommendImageUrl(url,bookName, code,sellPrice,priceUpdateUserID)+"'/>");

                        //每条记录中插入防盗用标记
                        newValue += Util.GetUserFlag(k);
                    }

                    


                    //过滤关健字
                    if (m_AssistantTemplateDT.Columns[j].Caption.ToString() == "宝贝描述" || m_AssistantTemplateDT.Columns[j].Caption.ToString() == "宝贝名称")
                    {
                        // Keyword filtering applies only to the description and name columns. It
                        // runs before any leftover bracketed text is stripped, so a keyword inside
                        // a bracket is removed along with the rest.
                        newValue = GetFilterContext(newValue);
                    }
                    
                    //删除与实际无关的相应内容
                    newValue = Regex.Replace(newValue,@"\[.+?\]","");

                    //处理无图像情况
                    if (newValue.IndexOf("NOImage.jpg") != -1)
                    {
                        // A missing-image reference under the configured image path is redirected
                        // to the copy in the system data folder. The match needs the exact
                        // `path\NOImage.jpg` form.
                        newValue = newValue.Replace(m_ImagePath + "\\NOImage.jpg", Global.SystemDataPath + "\\NOImage.jpg");
                    }

                    // Tabs are removed from every cell value before it is stored.
                    newData[j] =newValue.Replace("\t","");
                }

                // One output row is added per source row in the range, after the header rows.
                dataFileDT.Rows.Add(newData);
            }

            //创建数据文件
            CreateDataFile(dataFileDT);

        }

        //获取网站的URL
        private string GetWebsiteUrl()
        {
            // Base address shared by both image URL builders.
            return UserRegiter.GetPriceUrl();
        }
        //创建价格更新的URL
        private string GetImageUrl(string url,string bookName, string code,string sellPrice,string priceUpdateUserID)
        {
            // The bracketed query values are filled in one by one below. `[w]` is set last, from
            // the source URL's domain.
            string imageUrl = GetWebsiteUrl()+"/pss/PriceStock.aspx?p=[p]&u=[u]&w=[w]&n=[n]&c=[c]&sp=[sp]";

            //处理当当
            string productid = Regex.Replace(url, @".+product.id=", "");

            productid = productid.Replace("http://search.dangdang.com/rd.asp?id=", "");
            //去年当当查询pirce
            productid = Regex.Replace(productid, @".+prodid=", "");

            productid = Regex.Replace(productid, @"&.+", "");

            imageUrl = imageUrl.Replace("[p]", productid);
            // The user id and sell price go in unencoded. Only the name and code go through
            // HtmlPage.GetFormatCodeText with code page 65001.
            imageUrl = imageUrl.Replace("[u]", priceUpdateUserID);

            //去除特殊字符串
            imageUrl = imageUrl.Replace("[n]", HtmlPage.GetFormatCodeText(bookName,65001));
            imageUrl = imageUrl.Replace("[c]", HtmlPage.GetFormatCodeText(code, 65001));
            imageUrl = imageUrl.Replace("[sp]", sellPrice);


            // `w` is "1" when the source URL contains the domain tested here and "0" otherwise.
            if (url.IndexOf("dangdang.com") != -1)
            {
                //当当
                imageUrl = imageUrl.Replace("[w]", "1");
            }
            else
            {
                imageUrl = imageUrl.Replace("[w]", "0");
            }

            return imageUrl;
        }

        //创建推荐图书的url
        private string GetRecommendImageUrl(string url, string bookName, string code, string sellPrice, string priceUpdateUserID)
        {
            // Same steps as GetImageUrl; only the page path differs.
            string imageUrl = GetWebsiteUrl() + "/pss/Recommend.aspx?p=[p]&u=[u]&w=[w]&n=[n]&c=[c]&sp=[sp]";

            string productid = Regex.Replace(url, @".+product.id=", "");
            
            //处理当当
            productid = productid.Replace("http://search.dangdang.com/rd.asp?id=", "");
            //去年当当查询pirce
            productid = Regex.Replace(productid, @".+prodid=", "");

            productid = Regex.Replace(productid, @"&.+", "");

            imageUrl = imageUrl.Replace("[p]", productid);
            imageUrl = imageUrl.Replace("[u]", priceUpdateUserID);
            imageUrl = imageUrl.Replace("[n]", HtmlPage.GetFormatCodeText(bookName, 65001));
            imageUrl = imageUrl.Replace("[c]", HtmlPage.GetFormatCodeText( code, 65001));
            imageUrl = imageUrl.Replace("[sp]", sellPrice);

            if (url.IndexOf("dangdang.com") != -1)
            {
                //当当
                imageUrl = imageUrl.Replace("[w]", "1");
            }
            else
            { 
                imageUrl = imageUrl.Replace("[w]", "0"); 
            }

            return imageUrl;
        }

		/// <summary>
		/// Removes every occurrence of each configured keyword. A null or empty keyword list
		/// returns the text unchanged.
		/// </summary>
		private string GetFilterContext(string context)
		{
            string notuseKeyWord = m_NOUseKeyWord;
            if (string.IsNullOrEmpty(notuseKeyWord))
            {
                return context;
            }
            // The list is comma-separated and each entry is trimmed. For example, "a, b,," removes
            // "a" and "b", and the empty entries are skipped.
            string [] notuseKeyWordArray = notuseKeyWord.Split(',');
			for (int i =0; i<notuseKeyWordArray.Length; i++)
			{
                string keyWord = notuseKeyWordArray[i].Trim();
                if (keyWord.Length > 0)
                {
                    context = context.Replace(keyWord, "");
                }
			}

            return context;
		}

        //创建淘宝文档类型，0为淘宝，1为拍拍,2手动上传
        public int CreateFileType
        {
            get { return m_CreateFileType; }
            set { m_CreateFileType = value; }
        }
        /// <summary>
        /// csv数据文件存放
        /// </summary>
        private void CreateDataFile(DataTable dataFileDT)
        {
            if (m_CreateFileType == 0)
            {
                // File type 0 takes its encoding name from the CodePage app setting. If the
                // setting is missing, the value is null and Encoding.GetEncoding throws.
                string cp = ConfigurationSettings.AppSettings["CodePage"];
                //存放System.Text.Encoding.GetEncoding(65001);淘宝上传数据文件格式
                CsvStreamWriter cw = new CsvStreamWriter(m_AssistantDataFileName, System.Text.Encoding.GetEncoding(cp));
                cw.FileType = FileTypes.Csv;
                cw.AddData(dataFileDT, 1);
                cw.Save();
            }
            else if (m_CreateFileType == 1 || m_CreateFileType == 2)
            {
                // Types 1 and 2 share code page 54936 and set RequireSplit.
                CsvStreamWriter cw = new CsvStreamWriter(m_AssistantDataFileName,System.Text.Encoding.GetEncoding(54936));
                cw.RequireSplit = true;
                cw.AddData(dataFileDT, 1);
                cw.Save();
            }
            else if (m_CreateFileType == 3)
            {
                // Type 3 uses the same code page with no extra writer options.
                CsvStreamWriter cw = new CsvStreamWriter(m_AssistantDataFileName, System.Text.Encoding.GetEncoding(54936));
                cw.AddData(dataFileDT, 1);
                cw.Save();
            }
            else if (m_CreateFileType == 4)
            {
                // Type 4 sets the split marker "$0$" on the writer.
                CsvStreamWriter cw = new CsvStreamWriter(m_AssistantDataFileName, System.Text.Encoding.GetEncoding(54936));
                cw.RequireSplitList = "$0$";
                cw.AddData(dataFileDT, 1);
                cw.Save();
            }
        }


    }
}
