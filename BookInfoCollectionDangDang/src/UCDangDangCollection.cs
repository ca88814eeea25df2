/*
 * Provides the form where the user chooses how books are collected: by title, author or publisher
 * keyword, or by a category picked through four cascading combo boxes with a sort order. On load
 * it fetches the top categories into cmbCategory1. Choosing an entry at one level clears the lower
 * lists and fetches that entry's children into the next list, with each result routed back through
 * nowDangDangCategoryCollection_SuccessSearchEvent by ObjectSign. GetCollectionTemplate turns the
 * current choices into an O_CollectionTemplate read from an embedded XML resource, or shows a
 * warning and returns null when a needed input is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BookInfoCollection.Template;
using DraraRia.Common;

namespace BookInfoCollectionDangDang {
	/// <summary>
	/// 当当网采集器
	/// </summary>
	public class UCDangDangCollection:UCCollectionCondition {
		private System.Windows.Forms.Label label6; //类目列表
		private System.Windows.Forms.RadioButton rdoCategory; //来自某一类目
		private System.Windows.Forms.RadioButton rdoName; //搜索图书名称
		private System.Windows.Forms.RadioButton rdoAuthor; //搜索作者
		private System.Windows.Forms.RadioButton rdoPressName; //搜索出版社
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.TextBox txtPressName;
		/// <summary>
		/// Rebuilt from the embedded XML on every GetCollectionTemplate call, so settings do not
		/// carry over between calls.
		/// </summary>
		private O_CollectionTemplate m_NowCollectionTemplate; //当前界面转换过来的采集模板

		private System.Windows.Forms.ComboBox cmbCategory4; //当当四级目录
		private System.Windows.Forms.ComboBox cmbCategory3; //当当三级目录
		private System.Windows.Forms.ComboBox cmbCategory2; //当当二级目录
		private System.Windows.Forms.ComboBox cmbCategory1; //当当一级目录
		private System.Windows.Forms.ComboBox cmbCollectionType;
		private System.Windows.Forms.Label label1;
			/// <summary>
			/// 必需的设计器变量。
			/// </summary>
		private System.ComponentModel.Container components=null;

		/// <summary>
		/// SetControlEnable needs the controls created by InitializeComponent. Because rdoName
		/// starts checked, only txtName starts enabled, and index 1 preselects sorting by sales.
		/// </summary>
		public UCDangDangCollection() {
			InitializeComponent();
			SetControlEnable();
			cmbCollectionType.SelectedIndex=1;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing )
				if(components!=null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.rdoCategory = new System.Windows.Forms.RadioButton();
			this.cmbCategory4 = new System.Windows.Forms.ComboBox();
			this.cmbCategory3 = new System.Windows.Forms.ComboBox();
			this.cmbCategory2 = new System.Windows.Forms.ComboBox();
			this.cmbCategory1 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.rdoName = new System.Windows.Forms.RadioButton();
			this.rdoAuthor = new System.Windows.Forms.RadioButton();
			this.rdoPressName = new System.Windows.Forms.RadioButton();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.txtPressName = new System.Windows.Forms.TextBox();
			this.cmbCollectionType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// rdoCategory
			// 
			this.rdoCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoCategory.Location = new System.Drawing.Point(16, 112);
			this.rdoCategory.Name = "rdoCategory";
			this.rdoCategory.Size = new System.Drawing.Size(80, 24);
			this.rdoCategory.TabIndex = 17;
			this.rdoCategory.Text = "类目采集";
			this.rdoCategory.CheckedChanged += new System.EventHandler(this.rdoCategory_CheckedChanged);
			// 
			// cmbCategory4
			// 
			this.cmbCategory4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory4.Enabled = false;
			this.cmbCategory4.Location = new System.Drawing.Point(128, 248);
			this.cmbCategory4.Name = "cmbCategory4";
			this.cmbCategory4.Size = new System.Drawing.Size(272, 20);
			this.cmbCategory4.TabIndex = 16;
			// 
			// cmbCategory3
			// 
			this.cmbCategory3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory3.Enabled = false;
			this.cmbCategory3.Location = new System.Drawing.Point(128, 216);
			this.cmbCategory3.Name = "cmbCategory3";
			this.cmbCategory3.Size = new System.Drawing.Size(272, 20);
			this.cmbCategory3.TabIndex = 15;
			this.cmbCategory3.SelectedIndexChanged += new System.EventHandler(this.cmbCategory3_SelectedIndexChanged);
			// 
			// cmbCategory2
			// 
			this.cmbCategory2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCategory2.Enabled = false;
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
			this.cmbCategory1.Enabled = false;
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
			this.label6.Text = "图书类目:";
			// 
			// rdoName
			// 
			this.rdoName.Checked = true;
			this.rdoName.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.rdoAuthor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoAuthor.Location = new System.Drawing.Point(16, 48);
			this.rdoAuthor.Name = "rdoAuthor";
			this.rdoAuthor.Size = new System.Drawing.Size(88, 24);
			this.rdoAuthor.TabIndex = 18;
			this.rdoAuthor.Text = "作者";
			this.rdoAuthor.CheckedChanged += new System.EventHandler(this.rdoAuthor_CheckedChanged);
			// 
			// rdoPressName
			// 
			this.rdoPressName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoPressName.Location = new System.Drawing.Point(16, 80);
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
			this.txtAuthor.Location = new System.Drawing.Point(128, 48);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(184, 21);
			this.txtAuthor.TabIndex = 21;
			this.txtAuthor.Text = "";
			// 
			// txtPressName
			// 
			this.txtPressName.Enabled = false;
			this.txtPressName.Location = new System.Drawing.Point(128, 80);
			this.txtPressName.Name = "txtPressName";
			this.txtPressName.Size = new System.Drawing.Size(184, 21);
			this.txtPressName.TabIndex = 22;
			this.txtPressName.Text = "";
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
			this.cmbCollectionType.TabIndex = 23;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 278);
			this.label1.Name = "label1";
			this.label1.TabIndex = 24;
			this.label1.Text = "采集方式：";
			// 
			// UCDangDangCollection
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbCollectionType);
			this.Controls.Add(this.txtPressName);
			this.Controls.Add(this.txtAuthor);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.rdoPressName);
			this.Controls.Add(this.rdoAuthor);
			this.Controls.Add(this.rdoCategory);
			this.Controls.Add(this.cmbCategory4);
			this.Controls.Add(this.cmbCategory3);
			this.Controls.Add(this.cmbCategory2);
			this.Controls.Add(this.cmbCategory1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.rdoName);
			this.Name = "UCDangDangCollection";
			this.Load += new System.EventHandler(this.UCDangDangCollection_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region 抽象方法
		public override int GetSumCount(string url) {
			int sum=0;

			return sum;
		}

		/// <summary>
		/// Each mode overwrites the XML template's URL. Keyword modes also set the range regex, a
		/// page size of 20 and the first item's link rule, while category mode keeps the XML values
		/// for those. If no radio button is checked, the XML template is returned unchanged.
		/// </summary>
		public override O_CollectionTemplate GetCollectionTemplate() {
			Stream collectionXmlStream= Assembly.GetExecutingAssembly().GetManifestResourceStream("BookInfoCollectionDangDang.DangDangTemplate.xml");
			ParseTemplateXml parseTemplateXml=new ParseTemplateXml(collectionXmlStream);
			m_NowCollectionTemplate=parseTemplateXml.GetCollectionTemplateInfo();

			if(rdoName.Checked==true) {
				if(txtName.Text.Trim()=="") {
					MessageBox.Show("图书名称不能为空",Global.SoftName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return null;
				}
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl="http://search.dangdang.com/search.aspx?key1=WordTemplate&mode=1020";
				// The trimmed keyword is encoded with the template's own CodePage before it
				// replaces the WordTemplate token.
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("WordTemplate",HtmlPage.GetFormatCodeText(txtName.Text.Trim(),m_NowCollectionTemplate.CodePage));
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl+="&page=PageNum";
				

				// NowItemAL must hold at least one O_Item, or the cast to its first element
				// throws.
				m_NowCollectionTemplate.GroupRangeTemplate=@"list.r.list.book.><a.+?pub.link.img";
				m_NowCollectionTemplate.PageRecordCount=20;
				
				((O_Item)m_NowCollectionTemplate.NowItemAL[0]).Rule=@"href=.(?<Url>[^ ]+). target";

			} else if(rdoAuthor.Checked==true) {
				if(txtAuthor.Text.Trim()=="") {
					MessageBox.Show("作者不能为空",Global.SoftName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return null;
				}
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl="http://search.dangdang.com/search.aspx?key2=WordTemplate&mode=1020";
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("WordTemplate",HtmlPage.GetFormatCodeText(txtAuthor.Text.Trim(),m_NowCollectionTemplate.CodePage));
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl+="&page=PageNum";
				
				m_NowCollectionTemplate.GroupRangeTemplate=@"list.r.list.book.><a.+?pub.link.img";
				m_NowCollectionTemplate.PageRecordCount=20;
				
				((O_Item)m_NowCollectionTemplate.NowItemAL[0]).Rule=@"href=.(?<Url>[^ ]+). target";

			} else if(rdoPressName.Checked==true) {
				if(txtPressName.Text.Trim()=="") {
					MessageBox.Show("出版社不能为空",Global.SoftName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return null;
				}
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl="http://search.dangdang.com/search.aspx?key3=WordTemplate&mode=1020";
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace("WordTemplate",HtmlPage.GetFormatCodeText(txtPressName.Text.Trim(),m_NowCollectionTemplate.CodePage));
				m_NowCollectionTemplate.UrlTemplate.TempalteUrl+="&page=PageNum";
				
				m_NowCollectionTemplate.GroupRangeTemplate=@"list.r.list.book.><a.+?pub.link.img";
				m_NowCollectionTemplate.PageRecordCount=20;
				
				((O_Item)m_NowCollectionTemplate.NowItemAL[0]).Rule=@"href=.(?<Url>[^ ]+). target";
			}	else if(rdoCategory.Checked==true) {
				// The placeholder at index 0 has empty Text, so choosing it fails here the same
				// way as no selection.
				if(cmbCategory1.Text=="") {
					MessageBox.Show("请选择类目",Global.SoftName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return null;
				}
				// The deepest level with a real selection wins. A list with no selection, or one
				// still on the "-1" placeholder, falls through to the level above. BigCategoryText
				// is always the top-level name.
				if(cmbCategory4.SelectedIndex!=-1 &&  cmbCategory4.SelectedValue.ToString()!="-1") {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=cmbCategory4.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText=cmbCategory4.Text;
					m_NowCollectionTemplate.BigCategoryText=cmbCategory1.Text;
				}
				else if(cmbCategory3.SelectedIndex!=-1 &&  cmbCategory3.SelectedValue.ToString()!="-1") {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=cmbCategory3.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText=cmbCategory3.Text;
					m_NowCollectionTemplate.BigCategoryText=cmbCategory1.Text;
				}
				else if(cmbCategory2.SelectedIndex!=-1 &&  cmbCategory2.SelectedValue.ToString()!="-1") {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=cmbCategory2.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText=cmbCategory2.Text;
					m_NowCollectionTemplate.BigCategoryText=cmbCategory1.Text;
				}
				else if(cmbCategory1.SelectedIndex!=-1 &&  cmbCategory1.SelectedValue.ToString()!="-1") {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=cmbCategory1.SelectedValue.ToString();
					m_NowCollectionTemplate.CategoryText=cmbCategory1.Text;
					m_NowCollectionTemplate.BigCategoryText=cmbCategory1.Text;
				}
				// The sort choice is spliced in by replacing every ".htm" in the URL. The items
				// are listing time, sales, price ascending and price descending, and any other
				// index, including -1, gets the last form. With index 1, a URL ending 01.01.htm
				// becomes one ending 01.01_PPageNum_T2.htm.
				if(cmbCollectionType.SelectedIndex==0) {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm","_PPageNum_S6_T2.htm");
				}
				else if(cmbCollectionType.SelectedIndex==1) {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm","_PPageNum_T2.htm");
				}
				else if(cmbCollectionType.SelectedIndex==2) {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm","_PPageNum_S0_T2.htm");
				}
				else {
					m_NowCollectionTemplate.UrlTemplate.TempalteUrl=m_NowCollectionTemplate.UrlTemplate.TempalteUrl.Replace(".htm","_PPageNum_S1_T2.htm");
				}
			}
			return m_NowCollectionTemplate;
		}

		private void InitData() { //初始化数据
			// An empty URL makes the helper use the start-page collector at level 1.
			DangDangCategoryCollection("",cmbCategory1); //采集一级类目
		}

		/// <summary>
		/// The level comes from which lists already have text. The change handlers clear the lower
		/// lists first, so a choice in cmbCategory1 leaves only that list filled and a level 2
		/// collector is made. ObjectSign tags the collector with its target list so the shared
		/// success handler knows which list to fill.
		/// </summary>
		private void DangDangCategoryCollection(string url,ComboBox cmbCategory) {
			DangDangCategoryCollection categoryCollection;

			if(url!="") {
				if(cmbCategory3.Text!="")
					categoryCollection=new DangDangCategoryCollection(url,4); //采集四级类目
				else if(cmbCategory2.Text!="")
					categoryCollection=new DangDangCategoryCollection(url,3); //采集三级类目
				else if(cmbCategory1.Text!="")
					categoryCollection=new DangDangCategoryCollection(url,2); //采集二级类目
				else 
					categoryCollection=null;
			}
			else 
				categoryCollection=new DangDangCategoryCollection();
				
			categoryCollection.SuccessSearchEvent+=new BookInfoCollection.Template.Collection.SuccessSearch(nowDangDangCategoryCollection_SuccessSearchEvent);
			categoryCollection.ObjectSign=cmbCategory;
			categoryCollection.Start();
		}
		#endregion

		/// <summary>
		/// All inputs are disabled first, then only the one matching the checked button is enabled.
		/// The category lists are the else branch, so they are enabled whenever none of the three
		/// keyword buttons is checked.
		/// </summary>
		private void SetControlEnable() {
			txtName.Enabled=false;
			txtAuthor.Enabled=false;
			txtPressName.Enabled=false;
			cmbCategory1.Enabled=false;
			cmbCategory2.Enabled=false;
			cmbCategory3.Enabled=false;
			cmbCategory4.Enabled=false;
			if(rdoName.Checked)
				txtName.Enabled=true;
			else if(rdoAuthor.Checked)
				txtAuthor.Enabled=true;
			else if(rdoPressName.Checked)
				txtPressName.Enabled=true;
			else {
				cmbCategory1.Enabled=true;
				cmbCategory2.Enabled=true;
				cmbCategory3.Enabled=true;
				cmbCategory4.Enabled=true;
			}
		}

		/// <summary>
		/// Every radio button calls SetControlEnable, which reads all four buttons rather than the
		/// sender.
		/// </summary>
		private void rdoName_CheckedChanged(object sender, System.EventArgs e) {
			SetControlEnable();
		}

		private void rdoAuthor_CheckedChanged(object sender, System.EventArgs e) {
			SetControlEnable();
		}

		private void rdoPressName_CheckedChanged(object sender, System.EventArgs e) {
			SetControlEnable();
		}

		private void rdoCategory_CheckedChanged(object sender, System.EventArgs e) {
			SetControlEnable();
		}

		private void cmbCategory1_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Index 0 is the placeholder and is ignored, and the string test skips a value that
			// renders as the O_Category type name instead of a URL. The lower lists are cleared
			// before the fetch, so old children never stay under a new parent and the level test
			// sees those lists empty.
			if(cmbCategory1.SelectedIndex>0 && cmbCategory1.SelectedValue!=null && cmbCategory1.SelectedValue.ToString()!="BookCollection.Action.Object.O_Category") {
				cmbCategory4.DataSource=null;
				cmbCategory3.DataSource=null;
				cmbCategory2.DataSource=null;
				DangDangCategoryCollection(cmbCategory1.SelectedValue.ToString(),cmbCategory2);
			}
		}

		private void cmbCategory2_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Same rule one level down: only cmbCategory3 and cmbCategory4 are cleared before the
			// children go into cmbCategory3.
			if(cmbCategory2.SelectedIndex>0 && cmbCategory2.SelectedValue!=null && cmbCategory2.SelectedValue.ToString()!="BookCollection.Action.Object.O_Category") {
				cmbCategory4.DataSource=null;
				cmbCategory3.DataSource=null;
				DangDangCategoryCollection(cmbCategory2.SelectedValue.ToString(),cmbCategory3);
			}
		}

		private void cmbCategory3_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Only cmbCategory4 is cleared, and it receives the children of the chosen third-level
			// entry.
			if(cmbCategory3.SelectedIndex>0 && cmbCategory3.SelectedValue!=null && cmbCategory3.SelectedValue.ToString()!="BookCollection.Action.Object.O_Category") {
				cmbCategory4.DataSource=null;
				DangDangCategoryCollection(cmbCategory3.SelectedValue.ToString(),cmbCategory4);
			}
		}

		#region 事件委托
		/// <summary>
		/// Binds the fetched list to the tagged combo, showing Text and using Url as each item's
		/// value, so the placeholder lands at index 0. Results whose ObjectSign is not a ComboBox
		/// are ignored.
		/// </summary>
		private void nowDangDangCategoryCollection_SuccessSearchEvent(O_CollectionData collectionData) {
			if(collectionData.ObjectSign is ComboBox)
				Util.InitCombox((ComboBox)collectionData.ObjectSign,collectionData.CollectionDataAL,"Text","Url");
		}
		#endregion

		/// <summary>
		/// The top-level fetch starts when the control loads, not when it is constructed.
		/// </summary>
		private void UCDangDangCollection_Load(object sender, System.EventArgs e) {
			InitData();
		}
	}
}
