/*
 * Lets the user choose how book listings are collected (by title, author or publisher keyword, by
 * a four-level category chain, or by a typed category URL) and turns that choice into an
 * O_CollectionTemplate. On load, the first category box is filled through a JoyoCategoryCollection
 * whose SuccessSearchEvent binds the results to the combo box recorded in ObjectSign. Picking an
 * entry at one level starts the same kind of fetch for the next level and clears the levels below
 * it. GetCollectionTemplate loads an embedded XML template into m_NowCollectionTemplate and fills
 * in the URL and page limit. GetSumCount reads that field's CodePage, so it must run after
 * GetCollectionTemplate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BookInfoCollection.Template;

namespace BookInfoCollectionJoyo
{
	internal class UCJoyoCollection:UCCollectionCondition
	{
		/// <summary>
		/// Four category levels: level 1 is filled on load, and each selection fills the next level
		/// down; each item's value is a category URL.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbJoyoCategory4;
		private System.Windows.Forms.ComboBox cmbJoyoCategory3;
		private System.Windows.Forms.ComboBox cmbJoyoCategory2;
		private System.Windows.Forms.ComboBox cmbJoyoCategory1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton rdoCategory;
		private System.Windows.Forms.RadioButton rdoName;
		private System.Windows.Forms.RadioButton rdoAuthor;
		private System.Windows.Forms.RadioButton rdoPressName;
		/// <summary>
		/// Keyword inputs; SetControlEnable enables only the one that matches the checked radio
		/// button.
		/// </summary>
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.TextBox txtPressName;
		#region 属性
		/// <summary>
		/// 当前采集模板
		/// </summary>
		O_CollectionTemplate m_NowCollectionTemplate=null;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Its selected index picks the sort keyword that GetCollectionTemplate substitutes for
		/// "market" in category and other-URL addresses.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbCollectionType;
		private System.Windows.Forms.RadioButton rbOther;
		/// <summary>
		/// Base listing address used as typed when rbOther is checked.
		/// </summary>
		private System.Windows.Forms.TextBox txtOtherUrl;
		private System.ComponentModel.Container components = null;
		#endregion

		#region 构造函数
		public UCJoyoCollection()
		{
            // SetControlEnable must run after InitializeComponent, because the designer checks
            // rdoName but leaves every input disabled; this call enables txtName.
            InitializeComponent();
            SetControlEnable();
            // Index 1 is sales volume, whose keyword "market" is replaced with itself, so the
            // URL's sort stays unchanged by default.
            this.cmbCollectionType.SelectedIndex = 1;
		}
		#endregion

		#region 释放资源
		/// <summary>
		/// 释放所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region  组件设计器生成的代码
		/// <summary>
		/// All inputs start disabled and rdoName starts checked; the radio handlers, not these
		/// settings, decide what is editable later.
		/// </summary>
		private void InitializeComponent()
		{
			this.rdoCategory = new System.Windows.Forms.RadioButton();
			this.cmbJoyoCategory4 = new System.Windows.Forms.ComboBox();
			this.cmbJoyoCategory3 = new System.Windows.Forms.ComboBox();
			this.cmbJoyoCategory2 = new System.Windows.Forms.ComboBox();
			this.cmbJoyoCategory1 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.rdoName = new System.Windows.Forms.RadioButton();
			this.rdoAuthor = new System.Windows.Forms.RadioButton();
			this.rdoPressName = new System.Windows.Forms.RadioButton();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.txtPressName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbCollectionType = new System.Windows.Forms.ComboBox();
			this.rbOther = new System.Windows.Forms.RadioButton();
			this.txtOtherUrl = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// rdoCategory
			// 
			this.rdoCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoCategory.Location = new System.Drawing.Point(16, 100);
			this.rdoCategory.Name = "rdoCategory";
			this.rdoCategory.Size = new System.Drawing.Size(80, 24);
			this.rdoCategory.TabIndex = 17;
			this.rdoCategory.Text = "类目采集";
			this.rdoCategory.CheckedChanged += new System.EventHandler(this.rdoCategory_CheckedChanged);
			// 
			// cmbJoyoCategory4
			// 
			this.cmbJoyoCategory4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJoyoCategory4.Enabled = false;
			this.cmbJoyoCategory4.Location = new System.Drawing.Point(128, 216);
			this.cmbJoyoCategory4.Name = "cmbJoyoCategory4";
			this.cmbJoyoCategory4.Size = new System.Drawing.Size(272, 20);
			this.cmbJoyoCategory4.TabIndex = 16;
			// 
			// cmbJoyoCategory3
			// 
			this.cmbJoyoCategory3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJoyoCategory3.Enabled = false;
			this.cmbJoyoCategory3.Location = new System.Drawing.Point(128, 184);
			this.cmbJoyoCategory3.Name = "cmbJoyoCategory3";
			this.cmbJoyoCategory3.Size = new System.Drawing.Size(272, 20);
			this.cmbJoyoCategory3.TabIndex = 15;
			this.cmbJoyoCategory3.SelectedIndexChanged += new System.EventHandler(this.cmbJoyoCategory3_SelectedIndexChanged);
			// 
			// cmbJoyoCategory2
			// 
			this.cmbJoyoCategory2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJoyoCategory2.Enabled = false;
			this.cmbJoyoCategory2.Location = new System.Drawing.Point(128, 152);
			this.cmbJoyoCategory2.Name = "cmbJoyoCategory2";
			this.cmbJoyoCategory2.Size = new System.Drawing.Size(272, 20);
			this.cmbJoyoCategory2.TabIndex = 14;
			this.cmbJoyoCategory2.SelectedIndexChanged += new System.EventHandler(this.cmbJoyoCategory2_SelectedIndexChanged);
			// 
			// cmbJoyoCategory1
			// 
			this.cmbJoyoCategory1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJoyoCategory1.Enabled = false;
			this.cmbJoyoCategory1.Location = new System.Drawing.Point(128, 120);
			this.cmbJoyoCategory1.Name = "cmbJoyoCategory1";
			this.cmbJoyoCategory1.Size = new System.Drawing.Size(272, 20);
			this.cmbJoyoCategory1.TabIndex = 13;
			this.cmbJoyoCategory1.SelectedIndexChanged += new System.EventHandler(this.cmbJoyoCategory1_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 16);
			this.label6.TabIndex = 12;
			this.label6.Text = "卓越网图书类目:";
			// 
			// rdoName
			// 
			this.rdoName.Checked = true;
			this.rdoName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoName.Location = new System.Drawing.Point(16, 16);
			this.rdoName.Name = "rdoName";
			this.rdoName.Size = new System.Drawing.Size(80, 24);
			this.rdoName.TabIndex = 11;
			this.rdoName.TabStop = true;
			this.rdoName.Text = "图书名称";
			this.rdoName.CheckedChanged += new System.EventHandler(this.rdoName_CheckedChanged);
			// 
			// rdoAuthor
			// 
			this.rdoAuthor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoAuthor.Location = new System.Drawing.Point(16, 45);
			this.rdoAuthor.Name = "rdoAuthor";
			this.rdoAuthor.Size = new System.Drawing.Size(88, 24);
			this.rdoAuthor.TabIndex = 18;
			this.rdoAuthor.Text = "作者";
			this.rdoAuthor.CheckedChanged += new System.EventHandler(this.rdoAuthor_CheckedChanged);
			// 
			// rdoPressName
			// 
			this.rdoPressName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdoPressName.Location = new System.Drawing.Point(16, 72);
			this.rdoPressName.Name = "rdoPressName";
			this.rdoPressName.Size = new System.Drawing.Size(80, 24);
			this.rdoPressName.TabIndex = 19;
			this.rdoPressName.Text = "出版社";
			this.rdoPressName.CheckedChanged += new System.EventHandler(this.rdoPressName_CheckedChanged);
			// 
			// txtName
			// 
			this.txtName.Enabled = false;
			this.txtName.Location = new System.Drawing.Point(128, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(304, 21);
			this.txtName.TabIndex = 20;
			this.txtName.Text = "";
			// 
			// txtAuthor
			// 
			this.txtAuthor.Enabled = false;
			this.txtAuthor.Location = new System.Drawing.Point(128, 45);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(184, 21);
			this.txtAuthor.TabIndex = 21;
			this.txtAuthor.Text = "";
			// 
			// txtPressName
			// 
			this.txtPressName.Enabled = false;
			this.txtPressName.Location = new System.Drawing.Point(128, 72);
			this.txtPressName.Name = "txtPressName";
			this.txtPressName.Size = new System.Drawing.Size(184, 21);
			this.txtPressName.TabIndex = 22;
			this.txtPressName.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 276);
			this.label1.Name = "label1";
			this.label1.TabIndex = 26;
			this.label1.Text = "采集方式：";
			// 
			// cmbCollectionType
			// 
			this.cmbCollectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCollectionType.Items.AddRange(new object[] {
																   "按图书上架时间",
																   "按图书销售量",
																   "按图书价格升序",
																   "按图书价格降序",
																   "按图书折扣升序",
																   "按图书折扣降序"});
			this.cmbCollectionType.Location = new System.Drawing.Point(128, 276);
			this.cmbCollectionType.Name = "cmbCollectionType";
			this.cmbCollectionType.Size = new System.Drawing.Size(121, 20);
			this.cmbCollectionType.TabIndex = 25;
			// 
			// rbOther
			// 
			this.rbOther.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rbOther.Location = new System.Drawing.Point(16, 240);
			this.rbOther.Name = "rbOther";
			this.rbOther.TabIndex = 27;
			this.rbOther.Text = "图书类目没显示的类目网址";
			// 
			// txtOtherUrl
			// 
			this.txtOtherUrl.Enabled = false;
			this.txtOtherUrl.Location = new System.Drawing.Point(128, 244);
			this.txtOtherUrl.Name = "txtOtherUrl";
			this.txtOtherUrl.Size = new System.Drawing.Size(328, 21);
			this.txtOtherUrl.TabIndex = 28;
			this.txtOtherUrl.Text = "";
			// 
			// UCJoyoCollection
			// 
			this.Controls.Add(this.txtOtherUrl);
			this.Controls.Add(this.rbOther);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbCollectionType);
			this.Controls.Add(this.txtPressName);
			this.Controls.Add(this.txtAuthor);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.rdoPressName);
			this.Controls.Add(this.rdoAuthor);
			this.Controls.Add(this.rdoCategory);
			this.Controls.Add(this.cmbJoyoCategory4);
			this.Controls.Add(this.cmbJoyoCategory3);
			this.Controls.Add(this.cmbJoyoCategory2);
			this.Controls.Add(this.cmbJoyoCategory1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.rdoName);
			this.Name = "UCJoyoCollection";
			this.Load += new System.EventHandler(this.UCJoyoCollection_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region 方法
		/// <summary>
		/// Downloads the page with the current template's CodePage and takes the digits between 共
		/// and 条 from the RecordCount group; for example "共1234条" gives 1234. If the conversion
		/// throws, it returns 0; the download itself sits outside the try.
		/// </summary>
		public override int GetSumCount(string url)
		{
			string sourceCode = DraraRia.Common.HtmlPage.GetPageContextByGet(url, m_NowCollectionTemplate.CodePage);
			try
			{
                return Convert.ToInt32(DraraRia.Common.ParseContext.GetKeyWord(sourceCode, @"共(?<RecordCount>\d*)条",
					"RecordCount"));	
			}
			catch (Exception)
			{
				return 0;
			}			
		}

		/// <summary>
		/// 获取采集模板
		/// </summary>
		/// <returns>采集模板类O_CollectionTemplate</returns>
		public override O_CollectionTemplate GetCollectionTemplate()
		{
			System.IO.Stream xmlStream = null;
            // Category and other-URL modes use JoyoTemplate.xml; the three keyword modes use
            // OtherJoyoTemplate.xml.
            if (this.rdoCategory.Checked || this.rbOther.Checked)
			{
				xmlStream = System.Reflection.Assembly.GetExecutingAssembly().
					GetManifestResourceStream("BookInfoCollectionJoyo.JoyoTemplate.xml");
			}
			else
			{
				xmlStream = System.Reflection.Assembly.GetExecutingAssembly().
					GetManifestResourceStream("BookInfoCollectionJoyo.OtherJoyoTemplate.xml");
			}


            // A new template is parsed on every call and replaces the field, even when a
            // validation check below then returns null.
            m_NowCollectionTemplate =
                new ParseTemplateXml(xmlStream).
                GetCollectionTemplateInfo();

            if (this.rdoName.Checked)
			{
				// A blank trimmed title shows a warning and returns null, so callers must handle a
				// null template.
				if (this.txtName.Text.Trim() == "")
				{
					MessageBox.Show("图书名称不能为空", Global.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
		
				// Keyword searches allow up to 100 pages. WordTemplate is replaced with the text
				// encoded in the template's CodePage, while PageNum stays in the URL as the page
				// placeholder.
				m_NowCollectionTemplate.UrlTemplate.EndNum = 100;
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
					@"http://www.amazon.cn/mn/searchApp?searchType=1&keywords=WordTemplate&searchKind=name&page=PageNum";
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("WordTemplate", DraraRia.Common.HtmlPage.GetFormatCodeText(this.txtName.Text.Trim(), m_NowCollectionTemplate.CodePage));
			}
			else if (this.rdoAuthor.Checked)
			{
				// Same pattern as the title search, with searchKind=author.
				if (this.txtAuthor.Text.Trim() == "")
				{
					MessageBox.Show("作者不能为空", Global.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
		
				m_NowCollectionTemplate.UrlTemplate.EndNum = 100;
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
					@"http://www.amazon.cn/mn/searchApp?searchType=1&keywords=WordTemplate&searchKind=author&page=PageNum";
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("WordTemplate", DraraRia.Common.HtmlPage.GetFormatCodeText(this.txtAuthor.Text.Trim(), m_NowCollectionTemplate.CodePage));
			}
			else if (this.rdoPressName.Checked)
			{
				// Same pattern again, with searchKind=pubcomp.
				if (this.txtPressName.Text.Trim() == "")
				{
					MessageBox.Show("出版社不能为空", Global.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return null;
				}
		
				m_NowCollectionTemplate.UrlTemplate.EndNum = 100;
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
					@"http://www.amazon.cn/mn/searchApp?searchType=1&keywords=WordTemplate&searchKind=pubcomp&page=PageNum";
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
				    m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("WordTemplate", DraraRia.Common.HtmlPage.GetFormatCodeText(this.txtPressName.Text.Trim(), m_NowCollectionTemplate.CodePage));
			}
			else if (this.rdoCategory.Checked)
			{
				// Category collection allows 50 pages. The deepest level that has a selection
				// whose value is not "-1" supplies the URL and CategoryText, while BigCategoryText
				// always comes from level 1. If no level qualifies, the URL from the XML template
				// is kept.
				m_NowCollectionTemplate.UrlTemplate.EndNum = 50;

				if (this.cmbJoyoCategory4.SelectedIndex != -1
					&& this.cmbJoyoCategory4.SelectedValue.ToString() != "-1")
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = this.cmbJoyoCategory4.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText = this.cmbJoyoCategory4.Text;
					m_NowCollectionTemplate.BigCategoryText = this.cmbJoyoCategory1.Text;
				}
				else if (this.cmbJoyoCategory3.SelectedIndex != -1
					&& this.cmbJoyoCategory3.SelectedValue.ToString() != "-1")
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = this.cmbJoyoCategory3.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText = this.cmbJoyoCategory3.Text;
					m_NowCollectionTemplate.BigCategoryText = this.cmbJoyoCategory1.Text;
				}
				else if (this.cmbJoyoCategory2.SelectedIndex != -1
					&& this.cmbJoyoCategory2.SelectedValue.ToString() != "-1")
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = this.cmbJoyoCategory2.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText = this.cmbJoyoCategory2.Text;
					m_NowCollectionTemplate.BigCategoryText = this.cmbJoyoCategory1.Text;
				}
				else if (this.cmbJoyoCategory1.SelectedIndex != -1
					&& this.cmbJoyoCategory1.SelectedValue.ToString() != "-1")
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = this.cmbJoyoCategory1.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText = this.cmbJoyoCategory1.Text;
					m_NowCollectionTemplate.BigCategoryText = this.cmbJoyoCategory1.Text;
				}

                // Appends the page placeholder. The sort swap below only has an effect if the
                // category URL already contains "market", and Replace changes every occurrence.
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += "&pageNow=PageNum";
				
				// Index 0 maps to time, 2 to price, 3 to dprice, 4 to discount. Index 1 and any
				// other index fall through to market and ddiscount respectively; for example,
				// index 5 turns "market" into "ddiscount".
				if (this.cmbCollectionType.SelectedIndex == 0)
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "time");
				}
				else if (this.cmbCollectionType.SelectedIndex == 1) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "market");
				}
				else if (this.cmbCollectionType.SelectedIndex == 2) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "price");
				}
				else if (this.cmbCollectionType.SelectedIndex == 3) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "dprice");
				}
				else if (this.cmbCollectionType.SelectedIndex == 4) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "discount");
				}
				else 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "ddiscount");
				}
			}
            else if (this.rbOther.Checked)
            {
                // The typed URL is used as-is, with no check for empty text, and both category
                // texts are cleared.
                m_NowCollectionTemplate.UrlTemplate.EndNum = 50;
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = this.txtOtherUrl.Text.ToString();	
                m_NowCollectionTemplate.CategoryText = "";
                m_NowCollectionTemplate.BigCategoryText = "";

                // Appending sortType=market guarantees a target for the sort swap. With index 0,
                // "...&pageNow=PageNum&sortType=market" becomes "...&sortType=time", and any
                // "market" already in the typed URL changes as well.
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl += @"&pageNow=PageNum&sortType=market";

				if (this.cmbCollectionType.SelectedIndex == 0)
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "time");
				}
				else if (this.cmbCollectionType.SelectedIndex == 1) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "market");
				}
				else if (this.cmbCollectionType.SelectedIndex == 2) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "price");
				}
				else if (this.cmbCollectionType.SelectedIndex == 3) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "dprice");
				}
				else if (this.cmbCollectionType.SelectedIndex == 4) 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "discount");
				}
				else 
				{
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl = 
						m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("market", "ddiscount");
				}
            }
			return m_NowCollectionTemplate;
		}

		private void InitData()
		{
			// An empty URL selects the parameterless constructor, which fetches the top-level
			// categories into level 1.
			this.JoyoCategoryCollection("", this.cmbJoyoCategory1);
		}

		/// <summary>
		/// ObjectSign carries the target combo box to the shared success handler, which is how one
		/// handler fills whichever level started the fetch.
		/// </summary>
		private void JoyoCategoryCollection(string url, System.Windows.Forms.ComboBox cmbJoyoCategory)
		{
			JoyoCategoryCollection joyoCategoryCollection = null;
			if (url != "")
			{
				joyoCategoryCollection = new JoyoCategoryCollection(url);
			}
			else
			{
				joyoCategoryCollection = new JoyoCategoryCollection();
			}
			
			joyoCategoryCollection.SuccessSearchEvent += 
				new BookInfoCollection.Template.Collection.SuccessSearch(nowJoyoCategoryCollection_SuccessSearchEvent);
			joyoCategoryCollection.ObjectSign = cmbJoyoCategory;
			joyoCategoryCollection.Start();
		}

	    /// <summary>
	    /// Disables every input, then enables one group. The final else covers rbOther, since none
	    /// of the other four radio buttons is checked then.
	    /// </summary>
	    private void SetControlEnable()
		{
            this.txtName.Enabled = false;
            this.txtAuthor.Enabled = false;
            this.txtPressName.Enabled = false;

            this.cmbJoyoCategory1.Enabled = false;
            this.cmbJoyoCategory2.Enabled = false;
            this.cmbJoyoCategory3.Enabled = false;
            this.cmbJoyoCategory4.Enabled = false;
            this.txtOtherUrl.Enabled = false;

			if (this.rdoName.Checked)
			{
                this.txtName.Enabled = true;
			}
			else if (this.rdoAuthor.Checked)
			{
                this.txtAuthor.Enabled = true;
			}
			else if (this.rdoPressName.Checked)
			{
                this.txtPressName.Enabled = true;
			}
			else if (this.rdoCategory.Checked)
			{
                this.cmbJoyoCategory1.Enabled = true;
                this.cmbJoyoCategory2.Enabled = true;
                this.cmbJoyoCategory3.Enabled = true;
                this.cmbJoyoCategory4.Enabled = true;
			}
            else
            {
                this.txtOtherUrl.Enabled = true;
            }
		}
		#endregion

		#region 事件
		/// <summary>
		/// Each radio handler also fires when its button is unchecked, so switching to rbOther
		/// still refreshes the enabled state through these handlers.
		/// </summary>
		private void rdoName_CheckedChanged(object sender, System.EventArgs e)	
		{
			SetControlEnable();
		}

		private void rdoAuthor_CheckedChanged(object sender, System.EventArgs e)
		{
			SetControlEnable();
		}

		private void rdoPressName_CheckedChanged(object sender, System.EventArgs e)
		{
			SetControlEnable();
		}

		private void rdoCategory_CheckedChanged(object sender, System.EventArgs e)
		{
			SetControlEnable();
		}

		private void cmbJoyoCategory1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips selections whose SelectedValue is the bound item object itself (its ToString
			// gives the type name) rather than its Url string. A valid choice fetches level 2 and
			// clears levels 2 to 4.
			if (
				this.cmbJoyoCategory1.SelectedIndex >= 0 && this.cmbJoyoCategory1.SelectedValue != null 
				&& this.cmbJoyoCategory1.SelectedValue.ToString() != "BookCollection.Action.Object.O_Category")
			{
				this.JoyoCategoryCollection(this.cmbJoyoCategory1.SelectedValue.ToString(), this.cmbJoyoCategory2);
				this.cmbJoyoCategory4.DataSource = null;
				this.cmbJoyoCategory3.DataSource = null;
                this.cmbJoyoCategory2.DataSource = null;
			}
		}

		private void cmbJoyoCategory2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same check as level 1; a valid choice fetches level 3 and clears levels 3 and 4.
			if (
				this.cmbJoyoCategory2.SelectedIndex >= 0 && this.cmbJoyoCategory2.SelectedValue != null 
				&& this.cmbJoyoCategory2.SelectedValue.ToString() != "BookCollection.Action.Object.O_Category")
			{
				this.JoyoCategoryCollection(this.cmbJoyoCategory2.SelectedValue.ToString(), this.cmbJoyoCategory3);
				this.cmbJoyoCategory4.DataSource = null;
                this.cmbJoyoCategory3.DataSource = null;
			}
		}

		private void cmbJoyoCategory3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same check; a valid choice fetches level 4 and clears it.
			if (
				this.cmbJoyoCategory3.SelectedIndex >= 0 && this.cmbJoyoCategory3.SelectedValue != null 
				&& this.cmbJoyoCategory3.SelectedValue.ToString() != "BookCollection.Action.Object.O_Category")
			{
				this.JoyoCategoryCollection(this.cmbJoyoCategory3.SelectedValue.ToString(), this.cmbJoyoCategory4);
				this.cmbJoyoCategory4.DataSource = null;
			}
		}

		private void nowJoyoCategoryCollection_SuccessSearchEvent(O_CollectionData collectionData)
		{
			// Only combo box targets are filled: the collected list is bound with "Text" shown and
			// "Url" as the value that later becomes TempalteUrl.
			if (collectionData.ObjectSign is System.Windows.Forms.ComboBox)	
			{
				DraraRia.Common.Util.InitCombox((System.Windows.Forms.ComboBox)collectionData.ObjectSign, collectionData.CollectionDataAL, "Text", "Url");
			}
		}

		private void UCJoyoCollection_Load(object sender, System.EventArgs e)
		{
			// The top-level category fetch happens on Load rather than in the constructor.
			InitData();
		}
		#endregion
	}
}
