/*
 * Runs one book-collection job on a background thread and turns its results into stored records
 * and export files. A caller first supplies the collection template, the storage template, the
 * collection handle, an optional sum-count callback and the Setting object, sets the IfCreate
 * flags, and then calls StartHandleData. HandleData builds a DataCollection whose cap depends on
 * the registration state, prepares a dated image folder, collects, and saves the raw data through
 * the storage factory. It then filters and reshapes the collected items into a DataTable. That
 * table is split into fixed-size CSV files for each chosen format, and further files are written
 * for the user types that UserRegiter reports.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Threading;
using BookInfoCollection.Action.Collection;
using BookInfoCollection.Template;
using BookInfoCollection.Action.Object;
using BookInfoCollection.Action.Storage;
using DraraRia.Common;
namespace BookInfoCollection.Action
{
	/// <summary>
	/// 数据处理中心
	/// </summary>
	public class DataHandleCenter
	{
		/// <summary>
		/// Decides what and where to collect; HandleData overwrites its UrlTemplate range from
		/// Setting before collecting, and its CategoryText and BigCategoryText feed file names and
		/// the extra file writers.
		/// </summary>
		private O_CollectionTemplate m_NowCollectionTemplate;
		/// <summary>
		/// Describes where and how collected data is saved; HandleData replaces its StorageName
		/// with Global.DataTableName before saving, so any name set by the caller is lost.
		/// </summary>
		private O_DataStorageTemplate m_NowDataStorageTemplate;
		/// <summary>
		/// Passed on to the DataCollection before collection starts; this class never calls it
		/// itself.
		/// </summary>
		private ICollectionHandle m_NowCollectionHandle;
        /// <summary>
        /// Created anew by each HandleData run, so it stays null until the first run reaches that
        /// point; RequireStop reaches the running job only through this field.
        /// </summary>
        private DataCollection m_NowDataCollection;
		/// <summary>
		/// Export switches; when all six are false, HandleData still saves the data but builds no
		/// table and writes no export or extra per-user files, since those are all inside the same
		/// check.
		/// </summary>
		private bool m_IfCreateTaobaoDataFile;
        private bool m_IfCreatePaiPaiDataFile;
        private bool m_IfCreateShopexDataFile;
        private bool m_IfCreateECShopDataFile;
        private bool m_IfCreateExcelDataFile;
        private bool m_IfCreateEachnetDataFile;
        /// <summary>
        /// Run options read throughout HandleData and GetCollectionData (page range, filters, price
        /// formula, file size, category); it must be set before StartHandleData.
        /// </summary>
        private O_Setting m_Setting;
        /// <summary>
        /// Run date formatted as yyyyMMdd; it names the image subfolder and is written both to each
        /// row's Reserve4 column and to the storage object before saving.
        /// </summary>
        private string m_ImagePathFlag;
        /// <summary>
        /// Full path of the dated image folder under Global.ImagePath, handed to the collector and
        /// to every file writer so they use the same folder.
        /// </summary>
        private string m_ImagePath;
        /// <summary>
        /// Optional callback that receives the first URL of the range as a string and returns the
        /// total count stored in the template's SumCount.
        /// </summary>
        private CollectionSumCountDelegate m_CollectionSumCountDelegate;
        public DataHandleCenter()
		{
		}
		/// <summary>
		/// Each Add method replaces the previous value rather than accumulating; the templates and
		/// the handle must be supplied before StartHandleData because HandleData uses them
		/// directly.
		/// </summary>
		public void AddDataStorageTemplate(O_DataStorageTemplate nowDataStorageTemplate)
		{
			this.m_NowDataStorageTemplate = nowDataStorageTemplate;
		}
		public void AddCollectionTemplate(O_CollectionTemplate nowCollectionTemplate)
		{
			this.m_NowCollectionTemplate = nowCollectionTemplate;
		}
		public void AddCollectionHandle(ICollectionHandle nowCollectionHandle)
		{
			this.m_NowCollectionHandle = nowCollectionHandle;
		}
        /// <summary>
        /// Optional; when left null, HandleData skips the sum-count step and leaves SumCount
        /// unchanged.
        /// </summary>
        public void AddCollectionSumCountHandle(CollectionSumCountDelegate nowCollectionSumCountDelegate)
        {
            this.m_CollectionSumCountDelegate = nowCollectionSumCountDelegate;
        }
        
		/// <summary>
		/// Each flag property only wraps its field; the flags take effect when HandleData reaches
		/// the export stage.
		/// </summary>
		public bool IfCreateTaobaoDataFile
		{
			get{return this.m_IfCreateTaobaoDataFile;}
			set{this.m_IfCreateTaobaoDataFile = value;}
		}
        public bool IfCreatePaiPaiDataFile
        {
            get { return this.m_IfCreatePaiPaiDataFile; }
            set { this.m_IfCreatePaiPaiDataFile = value; }
        }
        public bool IfCreateShopexDataFile
        {
            get { return this.m_IfCreateShopexDataFile; }
            set { this.m_IfCreateShopexDataFile = value; }
        }
        public bool IfCreateECShopDataFile
        {
            get { return this.m_IfCreateECShopDataFile; }
            set { this.m_IfCreateECShopDataFile = value; }
        }       
        public bool IfCreateExcelDataFile
        {
            get { return this.m_IfCreateExcelDataFile; }
            set { this.m_IfCreateExcelDataFile = value; }
        }

        public bool IfCreateEachnetDataFile
        {
            get { return this.m_IfCreateEachnetDataFile; }
            set { this.m_IfCreateEachnetDataFile = value; }
        }

        /// <summary>
        /// Write-only, so the object can be replaced from outside but is only read inside this
        /// class.
        /// </summary>
        public O_Setting Setting
        {
            set { this.m_Setting = value; }
        }
        /// <summary>
        /// Returns at once; the whole job runs in HandleData on a new background thread, which does
        /// not keep the process alive once the foreground threads end, and results appear only as
        /// stored data and files.
        /// </summary>
        public void StartHandleData()
        {
            Thread th = new Thread(new ThreadStart(this.HandleData));
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// Forwards a stop request to the current DataCollection; it depends on HandleData having
        /// already created that object.
        /// </summary>
        public void RequireStop()
        {
            m_NowDataCollection.RequireStop();
        }

        /// <summary>
        /// Builds the dated image folder path and creates it if absent; an existing folder of the
        /// same day is reused, so all runs on one day share one image folder.
        /// </summary>
        private void CreateImagePath()
        {
            m_ImagePathFlag = DateTime.Now.ToString("yyyyMMdd");
            m_ImagePath = Global.ImagePath + "\\" + DateTime.Now.ToString("yyyyMMdd");
            if (!Directory.Exists(m_ImagePath))
            {
                Directory.CreateDirectory(m_ImagePath);
            }
        }

		/// <summary>
		/// Runs the job in a fixed order: collector setup, collection, saving, then optional
		/// export. It runs on the worker thread, so its message box and all file writes happen off
		/// the UI thread.
		/// </summary>
		private void HandleData()
		{
			this.m_NowDataCollection = new DataCollection(this.m_NowCollectionTemplate);
            // Registered users get an effectively unlimited cap; others see a trial notice and are
            // limited to 20 records.
            if (UserRegiter.IsValidUser())
            {
                m_NowDataCollection.SetMaxCollectionCount(99999999);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("试用版本,只能采集20条数据!", Global.SoftName, System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
                m_NowDataCollection.SetMaxCollectionCount(20);
            }
            // Must come before collection and before GetCollectionData, because both use
            // m_ImagePath and m_ImagePathFlag.
            this.CreateImagePath();
            // The URL template's numeric range is overwritten from Setting, so whatever range the
            // template held is not used.
            this.m_NowCollectionTemplate.UrlTemplate.BeginNum = this.m_Setting.BeginPage;
            this.m_NowCollectionTemplate.UrlTemplate.EndNum = this.m_Setting.EndPage;
            this.m_NowDataCollection.ImagePath = this.m_ImagePath;
            this.m_NowDataCollection.AddCollectionHandle(this.m_NowCollectionHandle);
            // Set unconditionally, unlike RequireNOImage on the next line, which follows Setting.
            this.m_NowDataCollection.IfNeglectFail = true;
            this.m_NowDataCollection.RequireNOImage = this.m_Setting.RequireNOImage;
            if (m_CollectionSumCountDelegate != null)
            {
                // MoveNext positions the enumerator on the first URL so that Current is valid; the
                // Reset afterwards returns it to the start so Collection still begins with that
                // same URL.
                m_NowCollectionTemplate.UrlTemplate.MoveNext();
                m_NowCollectionTemplate.SumCount = m_CollectionSumCountDelegate(m_NowCollectionTemplate.UrlTemplate.Current.ToString());
                m_NowCollectionTemplate.UrlTemplate.Reset();
            }
			// Runs synchronously on this thread; everything after it works on DataAL as filled
			// here.
			this.m_NowDataCollection.Collection();
            
            //保存数据
            this.m_NowDataStorageTemplate.StorageName = Global.DataTableName;
			// The factory picks the storage type from the template and receives the raw item
			// lists, not the filtered table, so stored data is not affected by the date, price,
			// stock and press filters in GetCollectionData.
			DataStorage dataStorage = new DataStorageFactory(this.m_NowDataStorageTemplate.NowDataStorageType,this.m_NowDataCollection.DataAL).GetDataStorageInterface();
            ((AccessDataStorage)dataStorage).ImagePathFlag = m_ImagePathFlag;
			// Saved under Global.DataTableName, together with the category ID taken from Setting.
			dataStorage.Save(this.m_NowDataStorageTemplate.StorageName,m_Setting.TaobaoCategory.ID);

			// Export only happens when at least one format flag is set; the per-user files further
			// down sit inside this check as well.
			if(this.m_IfCreatePaiPaiDataFile || this.m_IfCreateTaobaoDataFile || this.m_IfCreateEachnetDataFile
                || this.m_IfCreateECShopDataFile || IfCreateExcelDataFile || this.m_IfCreateShopexDataFile)
			{				
                // Null when nothing was collected, in which case no file of any kind is written.
                DataTable dt = this.GetCollectionData(this.m_NowDataCollection.DataAL);
				if(dt != null)
				{
					// Second-precision timestamp shared by every file of this run, so the split
					// files of one format share one name prefix and the extra files carry the same
					// stamp.
					string fileFlag = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string categoryName = this.m_NowCollectionTemplate.CategoryText;
                    // Removes characters that Windows does not allow in file names, because the
                    // category text becomes part of each file name.
                    categoryName = categoryName.Replace("\\", "");
                    categoryName = categoryName.Replace("/", "");
                    categoryName = categoryName.Replace("*", "");
                    categoryName = categoryName.Replace("?", "");
                    categoryName = categoryName.Replace("<", "");
                    categoryName = categoryName.Replace(">", "");
                    categoryName = categoryName.Replace("|", "");
                    categoryName = categoryName.Replace(":", "");
                    categoryName = categoryName.Replace("\"", "");
					//***********************生成淘宝助手文件数据**********************
					if(this.m_IfCreateTaobaoDataFile)
					{
                        // Both the format folder and its dated subfolder are created before any
                        // file is written.
                        this.CreatePath(Global.DataPath + "\\Taobao");
                        this.CreatePath(Global.DataPath + "\\Taobao\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                        // 1-based number of the file being written, used both in the file name and
                        // to compute the row range.
                        int beginCount = 1;
														
                        // FileMaxRecordCount must be positive, since it is the divisor for the
                        // file count below.
                        int recordCount = m_Setting.FileMaxRecordCount;
                        int totalPage;

                        // Ceiling division: 45 rows at 20 per file give 45 % 20 = 5, so totalPage
                        // = 2 + 1 = 3, while 40 rows give exactly 2; a table whose rows were all
                        // filtered out gives 0 and no file.
                        if (dt.Rows.Count % recordCount == 0)
                        {
                            totalPage = dt.Rows.Count / recordCount;
                        }
                        else
                        {
                            totalPage = dt.Rows.Count / recordCount + 1;
                        }
                        while (beginCount <= totalPage)
                        {
                            string templateFileName = Global.SystemDataPath + "\\TaobaoTemplate.csv";
                            // File name is category, timestamp, underscore and file number, so the
                            // third file ends in _3.csv.
                            string dataFileName = Global.DataPath + "\\Taobao\\" + System.DateTime.Now.ToString("yyyyMMdd") + "\\"
                                + categoryName + fileFlag + "_" + beginCount.ToString() + ".csv";
                            TaobaoAssistantDataFile dataFile = new TaobaoAssistantDataFile(dt, templateFileName, dataFileName);
                            dataFile.ImagePath = this.m_ImagePath;
                            // File n covers row positions (n-1)*recordCount to n*recordCount-1;
                            // with 20 per file the third file gets 40 to 59 even when only 45 rows
                            // exist.
                            dataFile.BeginPos = (beginCount-1) * recordCount;
                            dataFile.EndPos = beginCount * recordCount - 1;
                            // The keyword option from Setting is passed to every writer of this
                            // type; the writer type in the last paged block does not receive it.
                            dataFile.NOUseKeyWord = m_Setting.NOUseKeyWord;
                            dataFile.CreateAssistantDataFile();
                            beginCount++;
                        }
					}
                    //***********************生成excel文件数据**********************
                    if (this.m_IfCreateExcelDataFile)
                    {
                        this.CreatePath(Global.DataPath + "\\Excel");
                        this.CreatePath(Global.DataPath + "\\Excel\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                        int beginCount = 1;
                        int recordCount = m_Setting.FileMaxRecordCount;
                        int totalPage;
                        if (dt.Rows.Count % recordCount == 0)
                        {
                            totalPage = dt.Rows.Count / recordCount;
                        }
                        else
                        {
                            totalPage = dt.Rows.Count / recordCount + 1;
                        }
                        while (beginCount <= totalPage)
                        {
                            string templateFileName = Global.SystemDataPath + "\\ExcelTemplate.csv";
                            string dataFileName = Global.DataPath + "\\Excel\\" + System.DateTime.Now.ToString("yyyyMMdd") + "\\"
                                + categoryName + fileFlag + "_" + beginCount.ToString() + ".csv";
                            TaobaoAssistantDataFile dataFile = new TaobaoAssistantDataFile(dt, templateFileName, dataFileName);
                            // CreateFileType is 3 here, 1 in the next two blocks and 4 in the one
                            // after, while the first block leaves it at the writer's default.
                            dataFile.CreateFileType = 3;
                            dataFile.ImagePath = this.m_ImagePath;
                            dataFile.BeginPos = (beginCount - 1) * recordCount;
                            dataFile.EndPos = beginCount * recordCount - 1;
                            dataFile.NOUseKeyWord = m_Setting.NOUseKeyWord;
                            dataFile.CreateAssistantDataFile();
                            beginCount++;
                        }
                    }
                    //***********************生成shopex文件数据**********************
                    if (this.m_IfCreateShopexDataFile)
                    {
                        this.CreatePath(Global.DataPath + "\\Shopex");
                        this.CreatePath(Global.DataPath + "\\Shopex\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                        int beginCount = 1;
                        int recordCount = m_Setting.FileMaxRecordCount;
                        int totalPage;
                        if (dt.Rows.Count % recordCount == 0)
                        {
                            totalPage = dt.Rows.Count / recordCount;
                        }
                        else
                        {
                            totalPage = dt.Rows.Count / recordCount + 1;
                        }
                        while (beginCount <= totalPage)
                        {
                            string templateFileName = Global.SystemDataPath + "\\ShopexTemplate.csv";
                            string dataFileName = Global.DataPath + "\\Shopex\\" + System.DateTime.Now.ToString("yyyyMMdd") + "\\"
                                + categoryName + fileFlag + "_" + beginCount.ToString() + ".csv";
                            TaobaoAssistantDataFile dataFile = new TaobaoAssistantDataFile(dt, templateFileName, dataFileName);
                            // Same value as the following block; the two differ only in template
                            // and folder.
                            dataFile.CreateFileType = 1;
                            dataFile.ImagePath = this.m_ImagePath;
                            dataFile.BeginPos = (beginCount - 1) * recordCount;
                            dataFile.EndPos = beginCount * recordCount - 1;
                            dataFile.NOUseKeyWord = m_Setting.NOUseKeyWord;
                            dataFile.CreateAssistantDataFile();
                            beginCount++;
                        }
                    }
                    //***********************生成ECShop文件数据**********************
                    if (this.m_IfCreateECShopDataFile)
                    {
                        // The folder name here is lowercase-initial, matching the template file
                        // name used below.
                        this.CreatePath(Global.DataPath + "\\ecShop");
                        this.CreatePath(Global.DataPath + "\\ecShop\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                        int beginCount = 1;
                        int recordCount = m_Setting.FileMaxRecordCount;
                        int totalPage;
                        if (dt.Rows.Count % recordCount == 0)
                        {
                            totalPage = dt.Rows.Count / recordCount;
                        }
                        else
                        {
                            totalPage = dt.Rows.Count / recordCount + 1;
                        }
                        while (beginCount <= totalPage)
                        {
                            string templateFileName = Global.SystemDataPath + "\\ecShopTemplate.csv";
                            string dataFileName = Global.DataPath + "\\ecShop\\" + System.DateTime.Now.ToString("yyyyMMdd") + "\\"
                                + categoryName + fileFlag + "_" + beginCount.ToString() + ".csv";
                            TaobaoAssistantDataFile dataFile = new TaobaoAssistantDataFile(dt, templateFileName, dataFileName);
                            dataFile.CreateFileType = 1;
                            dataFile.ImagePath = this.m_ImagePath;
                            dataFile.BeginPos = (beginCount - 1) * recordCount;
                            dataFile.EndPos = beginCount * recordCount - 1;
                            dataFile.NOUseKeyWord = m_Setting.NOUseKeyWord;
                            dataFile.CreateAssistantDataFile();
                            beginCount++;
                        }
                    }
                    //***********************生成易趣文件数据**********************
                    if (this.m_IfCreateEachnetDataFile)
                    {
                        this.CreatePath(Global.DataPath + "\\Eachnet");
                        this.CreatePath(Global.DataPath + "\\Eachnet\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                        int beginCount = 1;
                        int recordCount = m_Setting.FileMaxRecordCount;
                        int totalPage;
                        if (dt.Rows.Count % recordCount == 0)
                        {
                            totalPage = dt.Rows.Count / recordCount;
                        }
                        else
                        {
                            totalPage = dt.Rows.Count / recordCount + 1;
                        }
                        while (beginCount <= totalPage)
                        {
                            string templateFileName = Global.SystemDataPath + "\\EachnetTemplate.csv";
                            string dataFileName = Global.DataPath + "\\Eachnet\\" + System.DateTime.Now.ToString("yyyyMMdd") + "\\"
                                + categoryName + fileFlag + "_" + beginCount.ToString() + ".csv";
                            TaobaoAssistantDataFile dataFile = new TaobaoAssistantDataFile(dt, templateFileName, dataFileName);
                            dataFile.CreateFileType = 4;
                            dataFile.ImagePath = this.m_ImagePath;
                            dataFile.BeginPos = (beginCount - 1) * recordCount;
                            dataFile.EndPos = beginCount * recordCount - 1;
                            dataFile.NOUseKeyWord = m_Setting.NOUseKeyWord;
                            dataFile.CreateAssistantDataFile();
                            beginCount++;
                        }
                    }
					//***********************生成拍拍助手文件数据********************
					if(this.m_IfCreatePaiPaiDataFile)
					{
                        this.CreatePath(Global.DataPath + "\\PaiPai");
                        this.CreatePath(Global.DataPath + "\\PaiPai\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                        int beginCount = 1;
						int recordCount = m_Setting.FileMaxRecordCount;
						int totalPage;
						if(dt.Rows.Count % recordCount == 0)
						{
							totalPage = dt.Rows.Count / recordCount;
						}
						else
						{
							totalPage = dt.Rows.Count / recordCount + 1;
						}
						while(beginCount <= totalPage)
						{
							string templateFileName = Global.SystemDataPath + "\\PaiPaiTemplate.csv";
							string dataFileName = Global.DataPath + "\\PaiPai\\" + System.DateTime.Now.ToString("yyyyMMdd") + "\\"
								+ categoryName + fileFlag + "_" + beginCount.ToString() + ".csv";
							// A different writer type from the other paged blocks; it receives the
							// image path and the row range but no keyword option.
							PaiPaiAssistantDataFile dataFile = new PaiPaiAssistantDataFile(dt, templateFileName, dataFileName);
							dataFile.ImagePath = this.m_ImagePath;
							dataFile.BeginPos = (beginCount-1) * recordCount;
							dataFile.EndPos = beginCount * recordCount - 1;
							dataFile.CreateAssistantDataFile();
							beginCount++;
						}
					}
                    //******************************生成Kfz文件******************************
                    if (UserRegiter.IsKfzUser() && m_Setting.KfzSetting != null)
                    {
                        KfzFile kfzFile = new KfzFile(dt, fileFlag);
                        kfzFile.ImagePath = this.m_ImagePath;
                        kfzFile.PriceType = m_Setting.PriceType;
                        kfzFile.KfzSetting = m_Setting.KfzSetting;
                        kfzFile.CreateKfzDataFile();
                    }
                    //*****************************生成加文件*************************************
                    if (UserRegiter.IsJiaUser())
                    {
                        // Writes one file for the whole table, without paging, into the Other
                        // folder, named with the shared timestamp; both category texts come from
                        // the collection template.
                        string templateFileName = Global.SystemDataPath + "\\Other\\JiaTemplate.csv";
                        string dataFileName = Global.DataPath + "\\Other\\Jia" + fileFlag + ".csv";
                        JiaDataFile jiaDataFile = new JiaDataFile(dt, templateFileName, dataFileName);
                        jiaDataFile.ImagePath = this.m_ImagePath;
                        jiaDataFile.SmallCategory = this.m_NowCollectionTemplate.CategoryText;
                        jiaDataFile.BigCategory = this.m_NowCollectionTemplate.BigCategoryText;
                        jiaDataFile.CreateDataFile();
                    }
                    //*****************************生成Fm文件*************************************
                    if (UserRegiter.IsFmUser())
                    {
                        string templateFileName = Global.SystemDataPath + "\\Other\\FmTemplate.csv";
                        string dataFileName = Global.DataPath + "\\Other\\Fm" + fileFlag + ".csv";
                        // Reuses the same writer with its own template and name prefix, and turns
                        // ShowColIndex off.
                        JiaDataFile jiaDataFile = new JiaDataFile(dt, templateFileName, dataFileName);
                        jiaDataFile.ImagePath = this.m_ImagePath;
                        jiaDataFile.ShowColIndex = false;
                        jiaDataFile.SmallCategory = this.m_NowCollectionTemplate.CategoryText;
                        jiaDataFile.BigCategory = this.m_NowCollectionTemplate.BigCategoryText;
                        jiaDataFile.CreateDataFile();
                    }
                    //*****************************生成文件*************************************
                    if (UserRegiter.IsWenUser())
                    {
                        // Creates the Other folder and a dated subfolder for the files written per
                        // row below.
                        this.CreatePath(Global.DataPath + "\\Other");
                        this.CreatePath(Global.DataPath + "\\Other\\" + System.DateTime.Now.ToString("yyyyMMdd"));
                        if (dt != null)
                        {
                            // One call per row with a non-empty BookCatalog, passing the row's
                            // Code and BookCatalog; both columns must exist in the table or the
                            // row indexer throws.
                            for (int wi = 0; wi < dt.Rows.Count; wi++)
                            {
                                if (dt.Rows[wi]["BookCatalog"].ToString() != "")
                                {
                                    WenFile.CreateFile(dt.Rows[wi]["Code"].ToString(), dt.Rows[wi]["BookCatalog"].ToString());
                                }
                            }
                        }
                    }
				}
			}
		}
        /// <summary>
        /// Creates the folder only if it does not exist; Directory.CreateDirectory also creates any
        /// missing parent folders.
        /// </summary>
        private void CreatePath(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
		/// <summary>
		/// Turns each collected record, a list of O_CollectionItem, into one DataRow and applies
		/// the Setting filters; a record that fails a filter is dropped. Returns null for an empty
		/// list, otherwise a table that may have zero rows.
		/// </summary>
		private DataTable GetCollectionData(ArrayList dataUnitAL)
		{
            if (dataUnitAL.Count>0)
			{
				DataTable dt = new DataTable();
				// Fixed columns filled by the code below; any other saved item adds a column under
				// its own name the first time that name appears.
				dt.Columns.Add("FullBookName");
				dt.Columns.Add("SellPrice");
                dt.Columns.Add("CheapPrice");
                dt.Columns.Add("VipPrice");
                dt.Columns.Add("SVipPrice");
				dt.Columns.Add("Reserve1");
				dt.Columns.Add("Reserve4");
				ArrayList tempDataUnitAL;
				for(int i=0;i<dataUnitAL.Count;i++)
				{
                    // Cleared by any filter; the break after each clear skips the record's
                    // remaining items, so the row is left incomplete and never added.
                    bool ifStillHandle = true;
					tempDataUnitAL = (ArrayList)dataUnitAL[i];
					DataRow rowData = dt.NewRow();
					// Every row starts with the category ID and the image folder flag, whether or
					// not it later survives the filters.
					rowData["Reserve1"] = this.m_Setting.TaobaoCategory.ID;
					rowData["Reserve4"] = this.m_ImagePathFlag;
					for(int j=0;j<tempDataUnitAL.Count;j++)
					{
                        O_CollectionItem tempCollectionItem = (O_CollectionItem)tempDataUnitAL[j];
                        // Generic copy: named, non-null items flagged RequireSave are stored under
                        // their own name. The special cases below run after this copy for the same
                        // item, so they can read or overwrite what it stored.
                        if (tempCollectionItem.Name != null && tempCollectionItem.Value != null && tempCollectionItem.RequireSave)
						{		
							if(!dt.Columns.Contains(tempCollectionItem.Name))
							{
								dt.Columns.Add(tempCollectionItem.Name);
							}
							rowData[tempCollectionItem.Name] = tempCollectionItem.Value.ToString();
						}
                        //时间
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "createdate")
                        {
                            if (this.m_Setting.RequirePressDate)
                            {
                                try
                                {
                                    // A last '-' beyond index 4 means a full yyyy-MM-dd value
                                    // (last '-' at index 7); a yyyy-MM value has it at index 4 and
                                    // gets "-01" appended before parsing.
                                    if (tempCollectionItem.Value.ToString().LastIndexOf("-") > 4)
                                    {
                                        // Both dates are rendered as yyyyMMdd, so comparing the
                                        // fixed-width strings orders them like the dates; a date
                                        // before BeginPressDate drops the record.
                                        if (Convert.ToDateTime(tempCollectionItem.Value.ToString()).ToString("yyyyMMdd").CompareTo(m_Setting.BeginPressDate.ToString("yyyyMMdd")) < 0)
                                        {
                                            ifStillHandle = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // An empty date keeps the record only when
                                        // RequireNOPressDate allows records without a date.
                                        if (tempCollectionItem.Value.ToString() == "")
                                        {
                                            if (!m_Setting.RequireNOPressDate)
                                            {
                                                ifStillHandle = false;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (Convert.ToDateTime(tempCollectionItem.Value.ToString() + "-01").ToString("yyyyMMdd").CompareTo(m_Setting.BeginPressDate.ToString("yyyyMMdd")) < 0)
                                            {
                                                ifStillHandle = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A date that cannot be parsed is only logged, so the record
                                    // is kept.
                                    Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                                }
                            }
                        }
                        //价格范围
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "price")
                        {
                            try
                            {
                                // Kept only when Price1 <= price <= Price2; with 10 and 50, a
                                // price of 9.9 or 50.1 drops the record while 10 and 50 themselves
                                // are kept.
                                double priceTemp = Convert.ToDouble(tempCollectionItem.Value.ToString());
                                if (priceTemp < m_Setting.Price1 || priceTemp > m_Setting.Price2)
                                {
                                    ifStillHandle = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                // An unparsable price is only logged, so the record is kept.
                                Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                            }
                        }
                        //CheapPrice
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "cheapprice")
                        {
                            try
                            {
                                // Copies the value into the fixed column; a null value makes
                                // ToString throw, which is logged.
                                rowData["CheapPrice"] = tempCollectionItem.Value.ToString();
                            }
                            catch (Exception e)
                            {
                                Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                            }
                        }
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "vipprice")
                        {
                            try
                            {
                                rowData["VipPrice"] = tempCollectionItem.Value.ToString();
                            }
                            catch (Exception e)
                            {
                                Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                            }
                        }
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "svipprice")
                        {
                            try
                            {
                                // The sell price is computed when the svipprice item arrives, from
                                // values already in the row, so the Price, CheapPrice and VipPrice
                                // items must come before it in the record to be used.
                                rowData["SVipPrice"] = tempCollectionItem.Value.ToString();
                                // Lowercased so that placeholders written in any case match the
                                // lowercase names replaced below.
                                string tempRPN = this.m_Setting.DiscountExpress.ToLower();
                                // PriceType picks what [price] stands for: 0 Price, 1 CheapPrice,
                                // 2 VipPrice, any other value SVipPrice; types 2 and above fall
                                // back to CheapPrice when their value is empty.
                                if (this.m_Setting.PriceType == 0)
                                {
                                    tempRPN = tempRPN.Replace("[price]", rowData["Price"].ToString());
                                }
                                else if (this.m_Setting.PriceType == 1)
                                {
                                    tempRPN = tempRPN.Replace("[price]", rowData["CheapPrice"].ToString());
                                }
                                else if (this.m_Setting.PriceType == 2)
                                {
                                    if (rowData["VipPrice"].ToString() == "")
                                    {
                                        tempRPN = tempRPN.Replace("[price]", rowData["CheapPrice"].ToString());
                                    }
                                    else
                                    {
                                        tempRPN = tempRPN.Replace("[price]", rowData["VipPrice"].ToString());
                                    }
                                }
                                else
                                {
                                    if (rowData["SVipPrice"].ToString() == "")
                                    {
                                        tempRPN = tempRPN.Replace("[price]", rowData["CheapPrice"].ToString());
                                    }
                                    else
                                    {
                                        tempRPN = tempRPN.Replace("[price]", rowData["SVipPrice"].ToString());
                                    }
                                }
                                // [price1] to [price4] always map to Price, CheapPrice, VipPrice
                                // and SVipPrice, the last two with the same CheapPrice fallback,
                                // so Price must already be a column or this line throws.
                                tempRPN = tempRPN.Replace("[price1]", rowData["Price"].ToString());
                                tempRPN = tempRPN.Replace("[price2]", rowData["CheapPrice"].ToString());
                                if (rowData["VipPrice"].ToString() == "")
                                {
                                    tempRPN = tempRPN.Replace("[price3]", rowData["CheapPrice"].ToString());
                                }
                                else
                                {
                                    tempRPN = tempRPN.Replace("[price3]", rowData["VipPrice"].ToString());
                                }
                                if (rowData["SVipPrice"].ToString() == "")
                                {
                                    tempRPN = tempRPN.Replace("[price4]", rowData["CheapPrice"].ToString());
                                }
                                else
                                {
                                    tempRPN = tempRPN.Replace("[price4]", rowData["SVipPrice"].ToString());
                                }
                                // The substituted string goes to SimpleRPN.ComputeRPN and the
                                // result is kept with one decimal, so 20 becomes 20.0; if any step
                                // fails, the exception is logged and SellPrice stays empty.
                                rowData["SellPrice"] = Convert.ToDouble(SimpleRPN.ComputeRPN(tempRPN)).ToString("F1");
                            }
                            catch (Exception e)
                            {
                                Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                            }
                        }
                        //书名
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "bookname")
                        {
                            try
                            {
                                // FullBookName takes the untruncated title stored by the generic
                                // copy above, then BookName is cut to TitleMaxLen by
                                // Util.GetPartWord; if the item was not saved, the BookName column
                                // may be missing and the exception is logged.
                                rowData["FullBookName"] = rowData["BookName"];
                                rowData["BookName"] = DraraRia.Common.Util.GetPartWord(tempCollectionItem.Value.ToString(), m_Setting.TitleMaxLen);
                            }
                            catch (Exception e)
                            {
                                Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                            }
                        }
                        //缺货
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "existbuypic")
                        {
                            try
                            {
                                // Unless out-of-stock records are wanted, an empty value of this
                                // item drops the record.
                                if (!this.m_Setting.RequireOutStock)
                                {
                                    if (tempCollectionItem.Value.ToString() == "")
                                    {
                                        ifStillHandle = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                            }
                        }
                        //出版社
                        if (tempCollectionItem.Name != null && tempCollectionItem.Name.ToLower().Trim() == "pressname")
                        {
                            try
                            {
                                // Setting.IsRequirePress decides from the press name whether the
                                // record is kept.
                                if (!m_Setting.IsRequirePress(tempCollectionItem.Value.ToString()))
                                {
                                    ifStillHandle = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                Util.WriteLog("DataHandleCenter", "GetCollectionData", e.ToString());
                            }
                        }
					}
                    // Only records that passed every filter are added; otherwise rowData is
                    // discarded.
                    if (ifStillHandle)
                    {
                        dt.Rows.Add(rowData);
                    }
				}				
				// May have zero rows when every record was filtered out; callers then write no
				// paged files.
				return dt;	
			}
			else
			{
				return null;
			}
		}
	}
}
