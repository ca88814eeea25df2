/*
 * A WinForms control that collects search conditions and turns them into a collection template
 * URL. On Load it fills the first category box. Each pick in a category box clears the boxes below
 * it and starts a DangDangCategoryCollection, whose SuccessSearchEvent fills the next box.
 * GetCollectionTemplate reads the XML template from the embedded resource. It sets the URL from
 * the deepest chosen category, then adds a sort suffix and query parameters taken from the other
 * controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using DraraRia.Common;
using BookInfoCollection.Template;

namespace BookInfoCollectionDangDang2
{
	public class UCDangDangCollection : UCCollectionCondition
	{
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtPressName;
        /// <summary>
        /// Holds the last template built by GetCollectionTemplate; it is replaced on each call.
        /// </summary>
        private O_CollectionTemplate m_NowCollectionTemplate;
		private System.Windows.Forms.ComboBox cmbCategory4;
		private System.Windows.Forms.ComboBox cmbCategory3;
		private System.Windows.Forms.ComboBox cmbCategory2;
		private System.Windows.Forms.ComboBox cmbCategory1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbUpShelfDate;
		private System.Windows.Forms.CheckBox chkPressBeginDate;
		private System.Windows.Forms.CheckBox chkPressEndDate;
		private System.Windows.Forms.DateTimePicker txtPressBeginDate;
		private System.Windows.Forms.DateTimePicker txtPressEndDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbCollectionType;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UCDangDangCollection()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			// These defaults select the first up-shelf range, which maps to "lall", and the second
			// collection type, which maps to the "_PPageNum_T2" suffix, so GetCollectionTemplate
			// always finds a valid index.
			this.cmbUpShelfDate.SelectedIndex = 0;
			this.cmbCollectionType.SelectedIndex = 1;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.cmbCategory4 = new System.Windows.Forms.ComboBox();
			this.cmbCategory3 = new System.Windows.Forms.ComboBox();
			this.cmbCategory2 = new System.Windows.Forms.ComboBox();
			this.cmbCategory1 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtPressName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPressBeginDate = new System.Windows.Forms.DateTimePicker();
			this.txtPressEndDate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbUpShelfDate = new System.Windows.Forms.ComboBox();
			this.chkPressBeginDate = new System.Windows.Forms.CheckBox();
			this.chkPressEndDate = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbCollectionType = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// cmbCategory4
			// 
			this.cmbCategory4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory4.Location = new System.Drawing.Point(128, 248);
			this.cmbCategory4.Name = "cmbCategory4";
			this.cmbCategory4.Size = new System.Drawing.Size(272, 20);
			this.cmbCategory4.TabIndex = 16;
			// 
			// cmbCategory3
			// 
			this.cmbCategory3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory3.Location = new System.Drawing.Point(128, 216);
			this.cmbCategory3.Name = "cmbCategory3";
			this.cmbCategory3.Size = new System.Drawing.Size(272, 20);
			this.cmbCategory3.TabIndex = 15;
			this.cmbCategory3.SelectedIndexChanged += new System.EventHandler(this.cmbCategory3_SelectedIndexChanged);
			// 
			// cmbCategory2
			// 
			this.cmbCategory2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory2.Location = new System.Drawing.Point(128, 184);
			this.cmbCategory2.Name = "cmbCategory2";
			this.cmbCategory2.Size = new System.Drawing.Size(272, 20);
			this.cmbCategory2.TabIndex = 14;
			this.cmbCategory2.SelectedIndexChanged += new System.EventHandler(this.cmbCategory2_SelectedIndexChanged);
			// 
			// cmbCategory1
			// 
			this.cmbCategory1.DisplayMember = "Text";
			this.cmbCategory1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory1.Location = new System.Drawing.Point(128, 152);
			this.cmbCategory1.Name = "cmbCategory1";
			this.cmbCategory1.Size = new System.Drawing.Size(272, 20);
			this.cmbCategory1.TabIndex = 13;
			this.cmbCategory1.ValueMember = "Url";
			this.cmbCategory1.SelectedIndexChanged += new System.EventHandler(this.cmbCategory1_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "图书类目：";
			// 
			// txtPressName
			// 
			this.txtPressName.Location = new System.Drawing.Point(128, 16);
			this.txtPressName.Name = "txtPressName";
			this.txtPressName.Size = new System.Drawing.Size(192, 21);
			this.txtPressName.TabIndex = 22;
			this.txtPressName.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Name = "label1";
			this.label1.TabIndex = 23;
			this.label1.Text = "出版社：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.TabIndex = 24;
			this.label2.Tag = "";
			this.label2.Text = "出版时间：";
			// 
			// txtPressBeginDate
			// 
			this.txtPressBeginDate.CustomFormat = "yyyy-MM";
			this.txtPressBeginDate.Enabled = false;
			this.txtPressBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtPressBeginDate.Location = new System.Drawing.Point(128, 56);
			this.txtPressBeginDate.Name = "txtPressBeginDate";
			this.txtPressBeginDate.TabIndex = 25;
			// 
			// txtPressEndDate
			// 
			this.txtPressEndDate.CustomFormat = "yyyy-MM";
			this.txtPressEndDate.Enabled = false;
			this.txtPressEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.txtPressEndDate.Location = new System.Drawing.Point(128, 80);
			this.txtPressEndDate.Name = "txtPressEndDate";
			this.txtPressEndDate.TabIndex = 26;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 117);
			this.label3.Name = "label3";
			this.label3.TabIndex = 27;
			this.label3.Text = "上架时间：";
			// 
			// cmbUpShelfDate
			// 
			this.cmbUpShelfDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUpShelfDate.Items.AddRange(new object[] {
																"所有时间范围",
																"近3天",
																"近10天",
																"近30天",
																"大于30天"});
			this.cmbUpShelfDate.Location = new System.Drawing.Point(128, 112);
			this.cmbUpShelfDate.Name = "cmbUpShelfDate";
			this.cmbUpShelfDate.Size = new System.Drawing.Size(200, 20);
			this.cmbUpShelfDate.TabIndex = 28;
			// 
			// chkPressBeginDate
			// 
			this.chkPressBeginDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkPressBeginDate.Location = new System.Drawing.Point(344, 56);
			this.chkPressBeginDate.Name = "chkPressBeginDate";
			this.chkPressBeginDate.Size = new System.Drawing.Size(80, 24);
			this.chkPressBeginDate.TabIndex = 29;
			this.chkPressBeginDate.Text = "考虑";
			this.chkPressBeginDate.CheckedChanged += new System.EventHandler(this.chkPressBeginDate_CheckedChanged);
			// 
			// chkPressEndDate
			// 
			this.chkPressEndDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkPressEndDate.Location = new System.Drawing.Point(344, 80);
			this.chkPressEndDate.Name = "chkPressEndDate";
			this.chkPressEndDate.TabIndex = 30;
			this.chkPressEndDate.Text = "考虑";
			this.chkPressEndDate.CheckedChanged += new System.EventHandler(this.chkPressEndDate_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 280);
			this.label4.Name = "label4";
			this.label4.TabIndex = 32;
			this.label4.Text = "采集方式：";
			// 
			// cmbCollectionType
			// 
			this.cmbCollectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCollectionType.Items.AddRange(new object[] {
																   "按图书上架时间",
																   "按图书销售量",
																   "按图书价格升序",
																   "按图书价格降序"});
			this.cmbCollectionType.Location = new System.Drawing.Point(128, 274);
			this.cmbCollectionType.Name = "cmbCollectionType";
			this.cmbCollectionType.Size = new System.Drawing.Size(121, 20);
			this.cmbCollectionType.TabIndex = 31;
			// 
			// UCDangDangCollection
			// 
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmbCollectionType);
			this.Controls.Add(this.chkPressEndDate);
			this.Controls.Add(this.chkPressBeginDate);
			this.Controls.Add(this.cmbUpShelfDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtPressEndDate);
			this.Controls.Add(this.txtPressBeginDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtPressName);
			this.Controls.Add(this.cmbCategory4);
			this.Controls.Add(this.cmbCategory3);
			this.Controls.Add(this.cmbCategory2);
			this.Controls.Add(this.cmbCategory1);
			this.Controls.Add(this.label6);
			this.Name = "UCDangDangCollection";
			this.Load += new System.EventHandler(this.UCDangDangCollection_Load);
			this.ResumeLayout(false);

		}
		#endregion

        #region 成员方法
        /// <summary>
        /// Returns 0 for any url.
        /// </summary>
        public override int GetSumCount(string url)
        {
            return 0;

        }//get


        public override O_CollectionTemplate GetCollectionTemplate()
        {
            // The template is parsed again from the embedded resource on every call. The URL edits
            // below therefore start from the XML's URL and do not pile up on the result of an
            // earlier call.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BookInfoCollectionDangDang2.DangDangTemplate.xml");

            ParseTemplateXml ptx = new ParseTemplateXml(stream);
            m_NowCollectionTemplate = ptx.GetCollectionTemplateInfo();
            // An empty first box means no real category is chosen, because the placeholder row has
            // empty Text. Null is returned after the warning.
            if (cmbCategory1.Text == "")
            {
                MessageBox.Show("请选择类目", Global.SoftName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return null;

            }
            else if (cmbCategory4.SelectedIndex != -1 && cmbCategory4.SelectedValue.ToString() != "-1")
            {
                // The deepest box with a selection other than the "-1" placeholder wins, checking
                // box 4 first and box 1 last. BigCategoryText is always the first box's text.
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = cmbCategory4.SelectedValue.ToString();
                m_NowCollectionTemplate.CategoryText = cmbCategory4.Text;
                m_NowCollectionTemplate.BigCategoryText = cmbCategory1.Text;
            }
            else if (cmbCategory3.SelectedIndex != -1 && cmbCategory3.SelectedValue.ToString() != "-1")
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = cmbCategory3.SelectedValue.ToString();
                m_NowCollectionTemplate.CategoryText = cmbCategory3.Text;
                m_NowCollectionTemplate.BigCategoryText = cmbCategory1.Text;
            }
            else if (cmbCategory2.SelectedIndex != -1 && cmbCategory2.SelectedValue.ToString() != "-1")
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = cmbCategory2.SelectedValue.ToString();
                m_NowCollectionTemplate.CategoryText = cmbCategory2.Text;
                m_NowCollectionTemplate.BigCategoryText = cmbCategory1.Text;
            }
            else if (cmbCategory1.SelectedIndex != -1 && cmbCategory1.SelectedValue.ToString() != "-1")
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = cmbCategory1.SelectedValue.ToString();
                m_NowCollectionTemplate.CategoryText = cmbCategory1.Text;
                m_NowCollectionTemplate.BigCategoryText = cmbCategory1.Text;
            }
            // String.Replace rewrites every ".htm" in the URL. For example, with collection type
            // 1, "x/a.htm" becomes "x/a_PPageNum_T2.htm"; types 0, 2 and 3 insert S6, S0 and S1
            // before "_T2".
            if(this.cmbCollectionType.SelectedIndex == 0)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm", "_PPageNum_S6_T2.htm");
            }
            else if(this.cmbCollectionType.SelectedIndex == 1)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm", "_PPageNum_T2.htm");
            }
            else if(this.cmbCollectionType.SelectedIndex == 2)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm", "_PPageNum_S0_T2.htm");
            }
            else
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm", "_PPageNum_S1_T2.htm");
            }
            // Adding the dummy "?0=0" opens the query string, so every optional parameter below
            // can start with "&" whether or not any came before it.
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "?0=0";
            if(this.txtPressName.Text.Trim() != "")
            {
                // The trimmed press name is encoded with the same code page number the category
                // pages are read with.
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&key3=" + HtmlPage.GetFormatCodeText(this.txtPressName.Text.Trim(), 54936);
            }
            // The up-shelf indices 0 to 4 map to lall, l3, l10, l30 and m30 in the order of the
            // box's items.
            if(this.cmbUpShelfDate.SelectedIndex == 0)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&laststock=lall";
            }
            else if(this.cmbUpShelfDate.SelectedIndex == 1)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&laststock=l3";
            }
            else if(this.cmbUpShelfDate.SelectedIndex == 2)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&laststock=l10";
            }
            else if(this.cmbUpShelfDate.SelectedIndex == 3)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&laststock=l30";
            }
            else
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&laststock=m30";
            }
            // The checkbox, not the picker's Enabled state, decides inclusion. The day is always
            // written as 01, so any day in month M gives yyyyMM01.
            if(this.chkPressBeginDate.Checked == true)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&begin_date=" + this.txtPressBeginDate.Value.ToString("yyyyMM01");
            }
            if(this.chkPressEndDate.Checked == true)
            {
                // One month is added, so the end bound is the first day of the month after the one
                // picked. Picking month 12 therefore rolls into month 01 of the next year.
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&end_date=" + this.txtPressEndDate.Value.AddMonths(1).ToString("yyyyMM01");
            }

            return m_NowCollectionTemplate;

        }//get


        #endregion

		#region private method
		/// <summary>
		/// An empty url makes DangDangCategoryCollection use the parameterless constructor, which
		/// loads the top-level list into the first box.
		/// </summary>
		private void InitData()
		{
			this.DangDangCategoryCollection("", cmbCategory1);

		}
		/// <summary>
		/// Starts one category fetch whose results fill cmbCategory. For a non-empty url, the level
		/// is one more than the deepest box that still has text. The change handlers clear the
		/// boxes below the one changed, so picking in box 1 leaves boxes 2 and 3 empty and gives
		/// level 2.
		/// </summary>
		private void DangDangCategoryCollection(string url, ComboBox cmbCategory)
		{
			DangDangCategoryCollection nowDangDangCategoryCollection;
			if(url != "")
			{
				if(this.cmbCategory3.Text != "")
				{
					nowDangDangCategoryCollection = new DangDangCategoryCollection(url, 4);
				}
				else if(this.cmbCategory2.Text != "")
				{
					nowDangDangCategoryCollection = new DangDangCategoryCollection(url, 3);
				}
				else if(this.cmbCategory1.Text != "")
				{
					nowDangDangCategoryCollection = new DangDangCategoryCollection(url, 2);
				}
				else
				{
					nowDangDangCategoryCollection = null;
				}

			}
			else
			{
				nowDangDangCategoryCollection = new DangDangCategoryCollection();
			}
			nowDangDangCategoryCollection.SuccessSearchEvent += new Collection.SuccessSearch(nowDangDangCategoryCollection_SuccessSearchEvent);
			// ObjectSign carries the target combo box through to the success handler, so a single
			// handler can serve all four boxes.
			nowDangDangCategoryCollection.ObjectSign = cmbCategory;

			nowDangDangCategoryCollection.Start();
		}
		#endregion

		#region UI event

		/// <summary>
		/// Index 0 is the placeholder row, so only real picks trigger a fetch. A SelectedValue
		/// whose string is that type name, rather than a Url, is ignored.
		/// </summary>
		private void cmbCategory1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.cmbCategory1.SelectedIndex > 0)
			{
				if(this.cmbCategory1.SelectedValue != null)
				{
					if(this.cmbCategory1.SelectedValue.ToString() != "BookCollection.Action.Object.O_Category")
					{
						// The lower boxes are cleared before the fetch. This removes children of
						// the old parent and makes the level check in DangDangCategoryCollection
						// see them as empty.
						cmbCategory4.DataSource = null;
						cmbCategory3.DataSource = null;
						cmbCategory2.DataSource = null;
						this.DangDangCategoryCollection(this.cmbCategory1.SelectedValue.ToString(),this.cmbCategory2);
					}
			
				}
			}

		}

		private void cmbCategory2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.cmbCategory2.SelectedIndex > 0)
			{
				if(this.cmbCategory2.SelectedValue != null)
				{
					if(this.cmbCategory2.SelectedValue.ToString() != "BookCollection.Action.Object.O_Category")
					{
						cmbCategory4.DataSource = null;
						cmbCategory3.DataSource = null;
						this.DangDangCategoryCollection(this.cmbCategory2.SelectedValue.ToString(),this.cmbCategory3);
					}
			
				}
			}
		}

		private void cmbCategory3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.cmbCategory3.SelectedIndex > 0)
			{
				if(this.cmbCategory3.SelectedValue != null)
				{
					if(this.cmbCategory3.SelectedValue.ToString() != "BookCollection.Action.Object.O_Category")
					{
						cmbCategory4.DataSource = null;
						this.DangDangCategoryCollection(this.cmbCategory3.SelectedValue.ToString(),this.cmbCategory4);
					}
			
				}
			}
		}

		/// <summary>
		/// Binds the fetched list to the box passed in ObjectSign, with Text shown and Url used as
		/// the value. This is what gives SelectedValue its Url string in the change handlers.
		/// </summary>
		private void nowDangDangCategoryCollection_SuccessSearchEvent(O_CollectionData collectionData)
		{
			if(collectionData.ObjectSign is ComboBox)
			{
				Util.InitCombox((ComboBox)collectionData.ObjectSign, collectionData.CollectionDataAL, "Text", "Url");
			}
			
		}

		/// <summary>
		/// Categories are loaded on Load, not in the constructor, so the first fetch starts only
		/// when the control is loaded.
		/// </summary>
		private void UCDangDangCollection_Load(object sender, System.EventArgs e)
		{
			this.InitData();
		}

		/// <summary>
		/// The pickers start disabled in InitializeComponent and are enabled only while their "考虑"
		/// box is checked.
		/// </summary>
		private void chkPressBeginDate_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txtPressBeginDate.Enabled = this.chkPressBeginDate.Checked;
		}

		private void chkPressEndDate_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txtPressEndDate.Enabled = this.chkPressEndDate.Checked;
		}
		#endregion
	}
}
