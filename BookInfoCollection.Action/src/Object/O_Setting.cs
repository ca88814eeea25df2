/*
 * Holds the collection settings, read from the "Setting" section of the INI file at
 * Global.SystemIniFile when that file exists, and otherwise filled with built-in defaults. The
 * properties expose each value, and SaveSetting writes most of them back to the same keys. The
 * publisher list is kept twice: as the raw comma string and as a trimmed ArrayList that
 * IsRequirePress matches against. Only the PressNameList setter builds that list, so
 * IsRequirePress builds it on first use. KfzSetting is created only when UserRegiter.IsKfzUser
 * returns true.
 */
using System;
using DraraRia.Common;

namespace BookInfoCollection.Action.Object
{
	/// <summary>
	///配置信息对象
	/// </summary>
	public class O_Setting
	{
		/// <summary>
		/// Trimmed entries split from m_PressNameList. This stays null until the PressNameList
		/// setter runs, because the constructor assigns the raw field directly.
		/// </summary>
		System.Collections.ArrayList m_PressListAL;
        bool m_RequirePressDate;
		string m_PressNameList;
		DateTime m_BeginPressDate;
        int m_PriceType;
        double m_Discount;
        string m_DiscountExpress;
        int m_TitleMaxLen;
        string m_NOUseKeyWord;
        int m_FileMaxRecordCount;
        O_KfzSetting m_KfzSetting;
        int m_BeginPage;
        int m_EndPage;
        bool m_RequireNOImage;
        bool m_RequireNOPressDate;
        bool m_RequireOutStock;
        O_Category m_TaobaoCategory;
        double m_Price1;
        double m_Price2;



		/// <summary>
		/// 构造函数
		/// </summary>
		public O_Setting()
		{
			// With no INI file the built-in defaults below are used, and nothing is written to
			// disk until SaveSetting is called.
			if(!System.IO.File.Exists(Global.SystemIniFile))
			{
                m_RequireNOImage = true;
                m_RequireNOPressDate = true;
			    m_RequireOutStock=true;

                m_RequirePressDate = false;
				m_PressNameList = "";
                m_FileMaxRecordCount = 2000;
                m_BeginPage = 1;
                m_EndPage = 10000;
                // The default excluded keywords, held as one comma-separated string.
                m_NOUseKeyWord = "注射液,A货,无毒副作用,地黄丸,万艾可,大麻,浦秀,操我,十八禁,冰毒,电话窃听,LMG,已售,零售,拦截器,有效率,赠送,精仿,香烟,大麻,雪茄,店小二,DVD9,法轮,成人,海洛因,耽美,打胎药,日本军刀,抵制日货,摇头丸,弹簧刀";
                m_DiscountExpress = "[Price]";
                m_TitleMaxLen = 1000;
                m_TaobaoCategory = new O_Category();
                m_TaobaoCategory.Text = "其它小说";
                m_TaobaoCategory.ID = "50005701";
                m_TaobaoCategory.FullText = "书籍/杂志/报纸  小说  其它小说";
                m_PriceType = 0;
                m_Price1 = 0.00;
                m_Price2 = 9999999;
			}
			else
			{
				// Each key is read with a fallback value. In an existing file, missing
				// NOUseKeyWord, DiscountExpress and category keys fall back to empty strings, not
				// to the presets used when the file is absent.
				IniFile ini = new IniFile(Global.SystemIniFile);
				// Convert.ToBoolean accepts only "true" or "false", ignoring case and surrounding
				// whitespace; any other stored text throws FormatException out of the constructor.
				m_RequireNOImage = Convert.ToBoolean( ini.ReadString("Setting","RequireNOImage","true") );
                m_RequireNOPressDate = Convert.ToBoolean( ini.ReadString("Setting","RequireNOPressDate","true") );
                m_RequireOutStock = Convert.ToBoolean( ini.ReadString("Setting","RequireOutStock","true") );
                m_RequirePressDate = Convert.ToBoolean( ini.ReadString("Setting","RequirePressDate","false") );
				m_PressNameList = ini.ReadString("Setting","PressNameList","" );
                m_FileMaxRecordCount = ini.ReadInt("Setting","FileMaxRecordCount",2000);
                m_BeginPage = ini.ReadInt("Setting","BeginPage",1);
                m_EndPage = ini.ReadInt("Setting","EndPage",10000);
                m_NOUseKeyWord =  ini.ReadString("Setting","NOUseKeyWord","" );
                m_DiscountExpress = ini.ReadString("Setting","DiscountExpress","");
                m_TitleMaxLen = ini.ReadInt("Setting","TitleMaxLen",1000);
                m_TaobaoCategory = new O_Category();
                m_TaobaoCategory.Text = ini.ReadString("Setting","TaobaoCategory","");
                m_TaobaoCategory.ID = ini.ReadString("Setting","TaobaoCategoryID","");
                m_TaobaoCategory.FullText = ini.ReadString("Setting","TaobaoCategoryFullText","");

                m_PriceType = ini.ReadInt("Setting","PriceType",0);
                m_Price1 = System.Convert.ToDouble(ini.ReadString("Setting","Price1","0" ));
                m_Price2 = System.Convert.ToDouble(ini.ReadString("Setting","Price2","9999999" ));
			}

            // KfzSetting stays null unless IsKfzUser returns true, so callers must check it before
            // use.
            if (UserRegiter.IsKfzUser())
            {
                m_KfzSetting = new O_KfzSetting();
            }
            else
            {
                m_KfzSetting = null;
            }

		}

        
        #region 属性定义
        /// <summary>
		/// 是否需要指定出版日期
		/// </summary>
		public bool RequirePressDate
		{
			set{m_RequirePressDate=value;}
			get{return m_RequirePressDate;}
		}

		/// <summary>
		/// 指定出版社列表,用","分割
		/// </summary>
		public string PressNameList
		{
			// Each assignment rebuilds m_PressListAL from scratch; for example "A, B" gives the
			// entries "A" and "B". A null value updates the raw field and then throws at Split.
			set{
                m_PressNameList = value;
				m_PressListAL = new System.Collections.ArrayList();
				string[] pressAry = m_PressNameList.Split(',');
				for(int i=0;i<pressAry.Length;i++)
				{
					m_PressListAL.Add(pressAry[i].Trim());
				}
			}
			get{return m_PressNameList;}
		}

		/// <summary>
		/// 要整理的出版日期
		/// </summary>
		public DateTime BeginPressDate
		{
			set{m_BeginPressDate=value;}
			get{return m_BeginPressDate;}
		}

        /// <summary>
        /// 价格类型
        /// </summary>
        public int PriceType
        {
            set { m_PriceType = value; }
            get { return m_PriceType; }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        public double Discount
        {
            set { m_Discount = value; }
            get { return m_Discount; }
        }

        /// <summary>
        /// 折扣公式
        /// </summary>
        public string DiscountExpress
        {
            set { m_DiscountExpress = value; }
            get { return m_DiscountExpress; }
        }

        /// <summary>
        /// 标题最大长度
        /// </summary>
        public int TitleMaxLen
        {
            set { m_TitleMaxLen = value; }
            get { return m_TitleMaxLen; }
        }

        /// <summary>
        /// 不用的关键词
        /// </summary>
        public string NOUseKeyWord
        {
            set { m_NOUseKeyWord = value; }
            get { return m_NOUseKeyWord; }
        }

        /// <summary>
        /// 文件最大记录数
        /// </summary>
        public int FileMaxRecordCount
        {
            set { m_FileMaxRecordCount = value; }
            get { return m_FileMaxRecordCount; }
        }

        /// <summary>
        /// Kfz配置
        /// </summary>
        public O_KfzSetting KfzSetting
        {
            set { m_KfzSetting = value; }
            get { return m_KfzSetting; }
        }

        public int BeginPage
        {
            set { m_BeginPage = value; }
            get { return m_BeginPage; }
        }

        public int EndPage
        {
            set { m_EndPage = value; }
            get { return m_EndPage; }
        }

        /// <summary>
        /// 必须有图片
        /// </summary>
        public bool RequireNOImage
        {
            set { m_RequireNOImage = value; }
            get { return m_RequireNOImage; }
        }

        /// <summary>
        /// 必须有出版日期
        /// </summary>
        public bool RequireNOPressDate
        {
            set { m_RequireNOPressDate = value; }
            get { return m_RequireNOPressDate; }
        }

        /// <summary>
        /// 库存量必须大于0
        /// </summary>
        public bool RequireOutStock
        {
            set { m_RequireOutStock = value; }
            get { return m_RequireOutStock; }
        }

        public O_Category TaobaoCategory
        {
            set { m_TaobaoCategory = value; }
            get { return m_TaobaoCategory; }
        }

        public double Price1
        {
            set { m_Price1 = value; }
            get { return m_Price1; }
        }

        public double Price2
        {
            set { m_Price2 = value; }
            get { return m_Price2; }
        }
		#endregion
		
        /// <summary>
		/// 判断是否是所需要的出版社
		/// </summary>
        public bool IsRequirePress(string pressName)
		{
			//如果设置的是空,表示全部是所需要的
			//如果是这些指定的出版社,返回TRUE
			//否则返回FALSE
			if(m_PressNameList!="")
			{
				// Assigning through the property builds the list the first time, when only the
				// constructor has set the raw string.
				if(m_PressListAL == null)
				{
					PressNameList = m_PressNameList;
				}
				// A null or blank name never matches a non-empty list.
				if(pressName!=null && pressName.Trim()!="")
				{
					for(int i=0;i<m_PressListAL.Count;i++)
					{
						// This is a case-sensitive substring test on the trimmed name: the entry
						// "Press" matches " City Press Ltd ", so any one entry found anywhere in
						// the name is enough.
						if(pressName.Trim().IndexOf(m_PressListAL[i].ToString())!=-1)
						{
							return true;
						}
					}
				}
				return false; //不能空"并且无指定的出版社"
			}
			
			// An empty list accepts every publisher, null names included.
			return true;
		}

		/// <summary>
		/// 保存到文件
		/// </summary>
		public void SaveSetting()
		{
			// Any exception is logged through Util.WriteLog and swallowed, so keys written before
			// the failure stay written and the caller is not told.
			try
			{
				// BeginPressDate and Discount are not written, so after a reload they are
				// DateTime.MinValue and 0.
				IniFile iniFile = new IniFile(Global.SystemIniFile);			
                // Booleans are stored lower-cased as "true" or "false", which the constructor's
                // Convert.ToBoolean reads back.
                iniFile.WriteString("Setting", "RequireNOImage", m_RequireNOImage.ToString().ToLower());
                iniFile.WriteString("Setting", "RequireNOPressDate", m_RequireNOPressDate.ToString().ToLower());
                iniFile.WriteString("Setting", "RequireOutStock", m_RequireOutStock.ToString().ToLower());
                iniFile.WriteString("Setting", "RequirePressDate", m_RequirePressDate.ToString().ToLower());
                iniFile.WriteString("Setting", "PressNameList", m_PressNameList.ToString());
                iniFile.WriteInt("Setting", "FileMaxRecordCount", m_FileMaxRecordCount);
                iniFile.WriteInt("Setting", "BeginPage", m_BeginPage);
                iniFile.WriteInt("Setting", "EndPage", m_EndPage);
                iniFile.WriteString("Setting", "NOUseKeyWord", m_NOUseKeyWord.ToString());
                // The expression is stored lower-cased, so "[Price]" is reloaded as "[price]".
                iniFile.WriteString("Setting", "DiscountExpress", m_DiscountExpress.ToString().ToLower());
                iniFile.WriteInt  ("Setting", "TitleMaxLen", m_TitleMaxLen);
                // These calls need TaobaoCategory and its three strings to be non-null; a
                // NullReferenceException here lands in the catch below.
                iniFile.WriteString("Setting", "TaobaoCategory", m_TaobaoCategory.Text.ToString());
                iniFile.WriteString("Setting", "TaobaoCategoryID", m_TaobaoCategory.ID.ToString());
                iniFile.WriteString("Setting", "TaobaoCategoryFullText", m_TaobaoCategory.FullText.ToString());
                iniFile.WriteInt("Setting", "PriceType", m_PriceType);
                iniFile.WriteString("Setting", "Price1", m_Price1.ToString());
                iniFile.WriteString("Setting", "Price2", m_Price2.ToString());
			}
			catch(Exception e)
			{
				Util.WriteLog("O_Setting", "SaveSetting", e.ToString());
			}
		}
	
	}
}
