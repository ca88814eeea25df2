/*
 * A user control in which the user picks a rank period and either a book category or a typed URL.
 * The constructor fills the period list at once. It then starts a background thread that downloads
 * the categories and binds them to the list box on the UI thread. GetCollectionTemplate loads the
 * embedded XML template on each call and sets its URL from the chosen source. It then appends the
 * page placeholder and the period parameter.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Threading;

using DraraRia.Common;
using BookInfoCollection.Template;

namespace BookInfoCollectionJoyoRank
{
    public class UCJoyoCollection : BookInfoCollection.Template.UCCollectionCondition
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbRankList;
        private System.Windows.Forms.ListBox lbBookCategory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkInputUrl;
        private System.Windows.Forms.TextBox txtUrl;
        private LinkLabel llCategoryUrl;
        /// <summary>
        /// Holds the template built by the most recent GetCollectionTemplate call; each call
        /// replaces it.
        /// </summary>
        private O_CollectionTemplate m_NowCollectionTemplate;
		private System.ComponentModel.Container components = null;

        public UCJoyoCollection()
		{
			InitializeComponent();
			InitData();
		}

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

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.cmbRankList = new System.Windows.Forms.ComboBox();
            this.lbBookCategory = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkInputUrl = new System.Windows.Forms.CheckBox();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.llCategoryUrl = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "图书销售榜";
            // 
            // cmbRankList
            // 
            this.cmbRankList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRankList.Location = new System.Drawing.Point(96, 16);
            this.cmbRankList.Name = "cmbRankList";
            this.cmbRankList.Size = new System.Drawing.Size(121, 20);
            this.cmbRankList.TabIndex = 1;
            // 
            // lbBookCategory
            // 
            this.lbBookCategory.ItemHeight = 12;
            this.lbBookCategory.Location = new System.Drawing.Point(96, 48);
            this.lbBookCategory.Name = "lbBookCategory";
            this.lbBookCategory.Size = new System.Drawing.Size(344, 196);
            this.lbBookCategory.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "图书类目";
            // 
            // chkInputUrl
            // 
            this.chkInputUrl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInputUrl.Location = new System.Drawing.Point(8, 250);
            this.chkInputUrl.Name = "chkInputUrl";
            this.chkInputUrl.Size = new System.Drawing.Size(200, 24);
            this.chkInputUrl.TabIndex = 4;
            this.chkInputUrl.Text = "手动输入图书销售排行榜的网址";
            this.chkInputUrl.CheckedChanged += new System.EventHandler(this.chkInputUrl_CheckedChanged);
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(96, 271);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.ReadOnly = true;
            this.txtUrl.Size = new System.Drawing.Size(344, 21);
            this.txtUrl.TabIndex = 5;
            this.txtUrl.Text = "";
            // 
            // llCategoryUrl
            // 
            this.llCategoryUrl.Location = new System.Drawing.Point(232, 253);
            this.llCategoryUrl.Name = "llCategoryUrl";
            this.llCategoryUrl.Size = new System.Drawing.Size(208, 11);
            this.llCategoryUrl.TabIndex = 6;
            this.llCategoryUrl.TabStop = true;
            this.llCategoryUrl.Text = "可以选择的图书排行榜类目";
            this.llCategoryUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llCategoryUrl_LinkClicked);
            // 
            // UCJoyoCollection
            // 
            this.Controls.Add(this.llCategoryUrl);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.chkInputUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbBookCategory);
            this.Controls.Add(this.cmbRankList);
            this.Controls.Add(this.label1);
            this.Name = "UCJoyoCollection";
            this.Size = new System.Drawing.Size(460, 304);
            this.ResumeLayout(false);

        }
		#endregion
		
		private void InitData()
		{
			InitRankList();
			// Categories are fetched on their own thread so the constructor does not wait on the
			// network. Until that thread finishes, the list box stays empty.
			ThreadStart s = new ThreadStart(InitCategoryList);
			Thread trd = new Thread(s);
			trd.Start();
		}

		/// <summary>
		/// 初始化排行榜类目
		/// </summary>
		private void InitRankList()
		{
			cmbRankList.Items.Add("日排行榜");
			cmbRankList.Items.Add("周排行榜");
			cmbRankList.Items.Add("月排行榜");
			cmbRankList.Items.Add("年排行榜");
			// The item order matters: GetCollectionTemplate maps index 0 to day, 1 to week and 2
			// to month, and any other index to year.
			cmbRankList.SelectedIndex =0;
		}
		
		/// <summary>
		/// 初始化类目列表
		/// </summary>
		private void InitCategoryList()
		{
			// An exception from the download or the binding is swallowed, leaving the list empty.
			// A URL can still be typed by hand.
			try
			{
				ArrayList arrList = BookCategory.GetCategoryList();
				// Text is shown in the list, and ID (the full rank URL) becomes the SelectedValue
				// read by GetCollectionTemplate.
				MethodInvoker bindList = delegate
				{
					lbBookCategory.DataSource = arrList;
					lbBookCategory.DisplayMember = "Text";
					lbBookCategory.ValueMember = "ID";
					lbBookCategory.SelectedIndex = 0;
				};
				if (lbBookCategory.InvokeRequired)
				{//类目在自己的线程上读取，列表框要在界面的线程上填
					lbBookCategory.Invoke(bindList);
				}
				else
				{
					bindList();
				}
			}
			catch(Exception)
			{
			}
		}

        #region 实现方法
        public override O_CollectionTemplate GetCollectionTemplate()
        {
            // The template is reread from the resource on every call, so suffixes appended on
            // earlier calls do not pile up.
            Stream fsTempReader = Assembly.GetExecutingAssembly().GetManifestResourceStream("BookInfoCollectionJoyoRank.JoyoTemplate.xml");

            ParseTemplateXml xmlParser = new ParseTemplateXml(fsTempReader);
            m_NowCollectionTemplate = xmlParser.GetCollectionTemplateInfo();

            // A checked box means the typed URL is used and the list selection is ignored.
            // CategoryText is set only in the category branch.
            if (this.chkInputUrl.Checked == true)
            {
                // Returning null marks the input as invalid, and the warning has already been
                // shown to the user.
                if (this.txtUrl.Text.Trim() == "")
                {
                    MessageBox.Show("网址不能为空,请重新输入", BookInfoCollection.Template.Global.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtUrl.Focus();
                    return null;
                }
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = this.txtUrl.Text.Trim();
            }
            else
            {
                if (this.lbBookCategory.SelectedValue == null)
                {
                    MessageBox.Show("请选择类目", BookInfoCollection.Template.Global.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = this.lbBookCategory.SelectedValue.ToString();
                m_NowCollectionTemplate.CategoryText = this.lbBookCategory.Text;
            }
            // Example: a category URL ending in nodeid=X with index 1 selected becomes
            // nodeid=X&page=PageNum&paihangtype=week. PageNum stays as literal text in the
            // template URL.
            m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl + "&page=PageNum";
            if (this.cmbRankList.SelectedIndex == 0)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl + "&paihangtype=day";
            }
            else if (this.cmbRankList.SelectedIndex == 1)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl + "&paihangtype=week";
            }
            else if (this.cmbRankList.SelectedIndex == 2)
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl + "&paihangtype=month";
            }
            else
            {
                m_NowCollectionTemplate.UrlTemplate.TempalteUrl = m_NowCollectionTemplate.UrlTemplate.TempalteUrl + "&paihangtype=year";
            }

            return m_NowCollectionTemplate;
        }

        #endregion
        #region 事件

        private void llCategoryUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed first-page daily rank URL, the page behind the link label's text.
            string strUrl = "http://www.amazon.cn/rank/rank.asp?nodeid=51080&paihangtype=day&page=1&uid=168-1600795-4410610";
            Util.OpenUrl(strUrl);
        }

        private void chkInputUrl_CheckedChanged(object sender, EventArgs e)
        {
            // Enables only the input source that GetCollectionTemplate will read for the current
            // Checked state.
            if (this.chkInputUrl.Checked)
            {
                this.lbBookCategory.Enabled = false;
                this.txtUrl.ReadOnly = false;
            }
            else
            {
                this.txtUrl.ReadOnly = true;
                this.lbBookCategory.Enabled = true;
            }           
        }
        #endregion



    }
}
