//-----------------------------------------------------------------
using System;
using System.Windows.Forms;

using System.Drawing;
using System.Data;
using DraraRia.Common;
using System.Reflection;
using System.IO;

using BookInfoCollection.Template;
//---------------------------------------------------------------------
namespace BookInfoCollectionJoyo2
{
	/// <summary>
	/// BookInfoCollectionJoyoTemplate 的摘要说明。
	/// </summary>
	public class JoyoTemplate : IWebsiteTemplate
	{
		//当前控件
		UCCollectionCondition m_NowUCCollectionCondition;
		/// <summary>
		/// Starts with no control; GetCollectionControl creates it on first request.
		/// </summary>
		public JoyoTemplate()
		{
			m_NowUCCollectionCondition=null;
		}
		#region IWebsiteTemplate 成员
		public string Url
		{
			get
			{
				return "http://www.joyo.com/";
			}
		}
		public string Remark
		{
			get
			{
				return "可以自由组合图书";
			}
		}
		public string Name
		{
			get
			{
				return "卓越网图书组合条件";
			}
		}
		/// <summary>
		/// Creates the condition control only on the first call and returns that same instance
		/// afterwards, so any values the user enters in it are kept between calls.
		/// </summary>
		public UCCollectionCondition GetCollectionControl()
		{
			if(null==m_NowUCCollectionCondition)
			{
				m_NowUCCollectionCondition=new BookInfoCollectionJoyo2.UCJoyoCollection();
			}
			return m_NowUCCollectionCondition;
		}
		#endregion

	}

	/// <summary>
	/// A user control that collects book search conditions from text boxes and drop-down lists.
	/// GetCollectionTemplate turns them into a search URL inside a template read from an embedded
	/// XML resource.
	/// </summary>
	public class UCJoyoCollection : UCCollectionCondition
	{
		#region 控件定义
		/// <summary>
		/// Replaced by a newly parsed template on every GetCollectionTemplate call, so URL values
		/// from an earlier call do not carry over.
		/// </summary>
		private BookInfoCollection.Template.O_CollectionTemplate m_NowCollectionTemplate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtPressName;
		private System.Windows.Forms.ComboBox cmbCategoryList;
        private System.Windows.Forms.Label label3;
        private TextBox txtJoyoBeginPrice;
        private Label label13;
        private TextBox txtJoyoEndPrice;
        private TextBox txtBeginPrice;
        private TextBox txtEndPrice;
        private ComboBox cmbDiscount;
        private TextBox txtPrintBeginYear;
        private ComboBox cmbPrintBeginMonth;
        private Label label14;
        private TextBox txtPrintEndYear;
        private ComboBox cmbPrintEndMonth;
        private ComboBox cmbUpshelfTime;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
		#endregion
		public UCJoyoCollection()
		{
			// 该调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
			#region 设置默认值
			// InitData runs here and again in the Load handler. Each run rebinds every list and
			// moves it back to its first entry.
			InitData();
			#endregion
		}
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard dispose pattern: managed components are released only when called from
			// Dispose(), never from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.txtPressName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCategoryList = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtJoyoBeginPrice = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtJoyoEndPrice = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBeginPrice = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtEndPrice = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbDiscount = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPrintBeginYear = new System.Windows.Forms.TextBox();
            this.cmbPrintBeginMonth = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtPrintEndYear = new System.Windows.Forms.TextBox();
            this.cmbPrintEndMonth = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmbUpshelfTime = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "出版社";
            // 
            // txtPressName
            // 
            this.txtPressName.Location = new System.Drawing.Point(120, 8);
            this.txtPressName.Name = "txtPressName";
            this.txtPressName.Size = new System.Drawing.Size(272, 21);
            this.txtPressName.TabIndex = 1;
            this.txtPressName.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "类别";
            // 
            // cmbCategoryList
            // 
            this.cmbCategoryList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategoryList.Location = new System.Drawing.Point(120, 40);
            this.cmbCategoryList.Name = "cmbCategoryList";
            this.cmbCategoryList.Size = new System.Drawing.Size(272, 20);
            this.cmbCategoryList.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "卓越价";
            // 
            // txtJoyoBeginPrice
            // 
            this.txtJoyoBeginPrice.Location = new System.Drawing.Point(120, 72);
            this.txtJoyoBeginPrice.Name = "txtJoyoBeginPrice";
            this.txtJoyoBeginPrice.TabIndex = 5;
            this.txtJoyoBeginPrice.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(240, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "至";
            // 
            // txtJoyoEndPrice
            // 
            this.txtJoyoEndPrice.Location = new System.Drawing.Point(288, 72);
            this.txtJoyoEndPrice.Name = "txtJoyoEndPrice";
            this.txtJoyoEndPrice.TabIndex = 7;
            this.txtJoyoEndPrice.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 112);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "定价";
            // 
            // txtBeginPrice
            // 
            this.txtBeginPrice.Location = new System.Drawing.Point(120, 104);
            this.txtBeginPrice.Name = "txtBeginPrice";
            this.txtBeginPrice.TabIndex = 9;
            this.txtBeginPrice.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(240, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "至";
            // 
            // txtEndPrice
            // 
            this.txtEndPrice.Location = new System.Drawing.Point(288, 104);
            this.txtEndPrice.Name = "txtEndPrice";
            this.txtEndPrice.TabIndex = 11;
            this.txtEndPrice.Text = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(400, 78);
            this.label7.Name = "label7";
            this.label7.TabIndex = 12;
            this.label7.Text = "元";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(400, 107);
            this.label8.Name = "label8";
            this.label8.TabIndex = 13;
            this.label8.Text = "元";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 144);
            this.label9.Name = "label9";
            this.label9.TabIndex = 14;
            this.label9.Text = "折扣";
            // 
            // cmbDiscount
            // 
            this.cmbDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDiscount.Location = new System.Drawing.Point(120, 136);
            this.cmbDiscount.Name = "cmbDiscount";
            this.cmbDiscount.Size = new System.Drawing.Size(208, 20);
            this.cmbDiscount.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(16, 176);
            this.label10.Name = "label10";
            this.label10.TabIndex = 16;
            this.label10.Text = "出版时间";
            // 
            // txtPrintBeginYear
            // 
            this.txtPrintBeginYear.Location = new System.Drawing.Point(120, 168);
            this.txtPrintBeginYear.Name = "txtPrintBeginYear";
            this.txtPrintBeginYear.TabIndex = 17;
            this.txtPrintBeginYear.Text = "";
            // 
            // cmbPrintBeginMonth
            // 
            this.cmbPrintBeginMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintBeginMonth.Location = new System.Drawing.Point(272, 168);
            this.cmbPrintBeginMonth.Name = "cmbPrintBeginMonth";
            this.cmbPrintBeginMonth.Size = new System.Drawing.Size(121, 20);
            this.cmbPrintBeginMonth.TabIndex = 18;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(80, 202);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 22);
            this.label11.TabIndex = 19;
            this.label11.Text = "至";
            // 
            // txtPrintEndYear
            // 
            this.txtPrintEndYear.Location = new System.Drawing.Point(120, 200);
            this.txtPrintEndYear.Name = "txtPrintEndYear";
            this.txtPrintEndYear.TabIndex = 20;
            this.txtPrintEndYear.Text = "";
            // 
            // cmbPrintEndMonth
            // 
            this.cmbPrintEndMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintEndMonth.Location = new System.Drawing.Point(272, 200);
            this.cmbPrintEndMonth.Name = "cmbPrintEndMonth";
            this.cmbPrintEndMonth.Size = new System.Drawing.Size(121, 20);
            this.cmbPrintEndMonth.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(16, 232);
            this.label12.Name = "label12";
            this.label12.TabIndex = 22;
            this.label12.Text = "上架时间";
            // 
            // cmbUpshelfTime
            // 
            this.cmbUpshelfTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpshelfTime.Location = new System.Drawing.Point(112, 232);
            this.cmbUpshelfTime.Name = "cmbUpshelfTime";
            this.cmbUpshelfTime.Size = new System.Drawing.Size(280, 20);
            this.cmbUpshelfTime.TabIndex = 23;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(233, 175);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(24, 23);
            this.label13.TabIndex = 24;
            this.label13.Text = "年";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(233, 202);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(24, 23);
            this.label14.TabIndex = 25;
            this.label14.Text = "年";
            // 
            // UCJoyoCollection
            // 
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.cmbUpshelfTime);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cmbPrintEndMonth);
            this.Controls.Add(this.txtPrintEndYear);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.cmbPrintBeginMonth);
            this.Controls.Add(this.txtPrintBeginYear);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cmbDiscount);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtEndPrice);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtBeginPrice);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtJoyoEndPrice);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtJoyoBeginPrice);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbCategoryList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPressName);
            this.Controls.Add(this.label1);
            this.Name = "UCJoyoCollection";
            this.Size = new System.Drawing.Size(460, 304);
            this.Load += new System.EventHandler(this.UCJoyoCollection_Load);
            this.ResumeLayout(false);

		}
		/// <summary>
		/// 初始化相关数据
		/// </summary>
        private void InitData()
		{
            //折扣
            string discount = "所有折扣,,3折以下,1,3-5折,2,5-7折,3,7折以下,4,7折以上,5";

            //月份
            string month = "不选,,1月,1,2月,2,3月,3,4月,4,5月,5,6月,6,7月,7,8月,8,9月,9,10月,10,11月,11,12月,12";

            //上架时间
            string upshelfTime = "不限,,近3天,1,近10天,2,近30天,3,30天以上,4";

            //类别
            string category = "所有子类别,,特价书,71341,小说,1304,经济与管理,56109,励志与成功,57125,文学,56701,艺术与摄影,1,传记,53690,国学,54047,武侠与奇幻,1804,校园青春,1841,动漫与幽默,55233,英语与其他外语,55299";
   			// Each added piece starts with a comma, so after the split the names and numbers still
   			// alternate as text, value pairs.
   			category += ",考试、教材与参考书,54901,娱乐时尚,57387,考试,136915,运动与健康,57477";
            category += ",烹饪美食与酒,57191,旅游,57300,少儿,56464,家庭,56569,婚恋与性,57715,政治与军事,1159";
            category += ",哲学与宗教,53666,军事,197408,社会科学,58361,心理学,218586,中国语言文字学,58444,文化、教育与信息传播,57735,科学与自然,57932,信息传播,181147,计算机与互联网,53576";
            category += ",医学,2521,体育,58034,工业技术,2539,农业林业,57944,交通运输,56700,法律,740,期刊杂志,51130,历史与地理,1894,辞典与工具书,57801,进口原版,51128";
            category += ",地图,78625,影印版和引进版,61839,文汇出版社,72380,其他,65104,特价书,74255,工具书,197332";

            //设置折扣
            InitCombox(discount, this.cmbDiscount);

            //设置月份
            InitCombox(month, this.cmbPrintBeginMonth);
            // The same month string feeds both month lists. Each call builds its own DataTable, so
            // the two lists select independently.
            InitCombox(month, this.cmbPrintEndMonth);

            //设置上架时间
            InitCombox(upshelfTime, this.cmbUpshelfTime);
            //设置categor
            InitCombox(category, this.cmbCategoryList);
		}

        /// <summary>
        /// Parses a comma-separated string of alternating display text and value into a two-column
        /// table and binds it to the list. For example, "不限,,近3天,1" gives the rows ("不限", "") and
        /// ("近3天", "1"). The string must have an even number of items, and display texts must not
        /// contain commas.
        /// </summary>
        private void InitCombox(string template, ComboBox nowComboBox)
        {
            string[] strArrayTep=template.Split(',');
            DataTable dtTemp = new DataTable();
            int i = 0;

            dtTemp.Columns.Add("Text");
            dtTemp.Columns.Add("Value");

            // Each pass uses two items. With an odd item count, the second read would run past the
            // end of the array and throw IndexOutOfRangeException.
            while (i < strArrayTep.Length)
            {
                DataRow drTemp = dtTemp.NewRow();

                drTemp["Text"] = strArrayTep[i++];
                drTemp["Value"] = strArrayTep[i++];

                dtTemp.Rows.Add(drTemp);
            }

            // Display and value members are set before the data source, so the binding picks them
            // up when the table is attached.
            nowComboBox.DisplayMember = "Text";
            nowComboBox.ValueMember = "Value";
            nowComboBox.DataSource = dtTemp;
            // The first pair in every template string has an empty value. Selecting it by default
            // means that condition is inserted as an empty string in the URL.
            nowComboBox.SelectedIndex = 0;
        }

		#region 此约条件重载
		/// <summary>
		/// 获取模板
		/// </summary>
		/// <returns></returns>
		public override O_CollectionTemplate GetCollectionTemplate()
		{
			#region 加载模板
			// Loads the XML template embedded in this assembly. The resource name has to match the
			// project's default namespace plus the file name.
			System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			//在工程下创建一个 tempXml资源
			Stream tempStream = thisExe.GetManifestResourceStream("BookInfoCollectionJoyo2.JoyoTemplate.xml");
			m_NowCollectionTemplate=new ParseTemplateXml(tempStream).GetCollectionTemplateInfo();
			#endregion

			#region 此约条件方法
            // The search URL is assembled from bracketed placeholders that the following lines
            // replace. Each key passed to Replace must match its placeholder text exactly, or that
            // placeholder stays in the URL. PageNum is not replaced in this method.
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = "http://www.amazon.cn/mn/advancedSearchApp?page=PageNum&type=book&product_name=&author=&publisher=[publisher]&isbn=";
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&browse_node=[browse_node]&price_up=[price_up]&prive_down=[prive_down]&list_price_up=[list_price_up]&list_price_down=[list_price_down]&discount=[discount]&publish_time_up_year=[publish_time_up_year]";
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&publish_time_up_month=[publish_time_up_month]&publish_time_down_year=[publish_time_down_year]&publish_time_down_month=[publish_time_down_month]&onshelf_time=[onshelf_time]&imageField.x=26&imageField.y=6";

			// Only the publisher text is passed through GetFormatCodeText with code page 65001
			// (UTF-8). The price and year boxes are inserted as typed, after trimming.
			m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[publisher]",HtmlPage.GetFormatCodeText(this.txtPressName.Text.Trim(),65001));
            // SelectedValue reads the Value column of the bound row. Because InitData always
            // selects row 0, a value is present once the lists are bound.
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[browse_node]", this.cmbCategoryList.SelectedValue.ToString());
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[price_up]", txtJoyoBeginPrice.Text.Trim());
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[prive_down]", txtJoyoEndPrice.Text.Trim());

            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[list_price_up]", txtBeginPrice.Text.Trim());
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[list_price_down]", txtEndPrice.Text.Trim());

            // Discount values 1 to 5 come from the pairs in InitData's discount string. Row 0
            // contributes an empty value.
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[discount]", cmbDiscount.SelectedValue.ToString());
            
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[publish_time_up_year]", txtPrintBeginYear.Text.Trim());

            // Month values are the numbers 1 to 12 from the month string. "不选" gives an empty
            // value.
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[publish_time_up_month]", cmbPrintBeginMonth.SelectedValue.ToString());
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[publish_time_down_year]", txtPrintEndYear.Text.Trim());

            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[publish_time_down_month]", cmbPrintEndMonth.SelectedValue.ToString());
            // The shelf-time value is 1 to 4 from upshelfTime, or empty for "不限".
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("[onshelf_time]", cmbUpshelfTime.SelectedValue.ToString());
			return m_NowCollectionTemplate;
			#endregion
		}
		#endregion
        /// <summary>
        /// When the control loads, this rebinds all lists with InitData, which resets their
        /// selections to the first entry. It does not clear the text boxes.
        /// </summary>
        private void UCJoyoCollection_Load(object sender, EventArgs e)
        {
            InitData();
        }
	}
}
