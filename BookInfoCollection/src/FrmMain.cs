/*
 * Main window that picks a website, shows that website's condition control, and runs one
 * collection at a time. The website list is bound to the rows of the website table. Choosing a row
 * loads that row's plugin assembly by reflection and puts the plugin's condition control into the
 * panel. Start builds a DataHandleCenter from the control's template, Access storage, this form as
 * the progress handle, and the six file checkboxes, then starts it. The collection calls back on
 * its own thread, so every callback goes through RunOnForm. The two fields hold the current
 * control and the current run, which Start and Stop both use.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Collection;
using BookInfoCollection.Action.Object;
using BookInfoCollection.Template;
using Global = BookInfoCollection.Action.Global;

namespace BookInfoCollection
{
	/// <summary>
	/// 主界面：选择网站、显示网站的采集条件、开始和停止采集。
	/// </summary>
	public class FrmMain : Form, ICollectionHandle
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstWebsite; //网站列表
		private System.Windows.Forms.Panel pnlCondition; //网站的采集条件控件
		private System.Windows.Forms.GroupBox grpDataFile; //要生成的上传文件
		private System.Windows.Forms.CheckBox chkTaobao;
		private System.Windows.Forms.CheckBox chkPaiPai;
		private System.Windows.Forms.CheckBox chkExcel;
		private System.Windows.Forms.CheckBox chkShopex;
		private System.Windows.Forms.CheckBox chkECShop;
		private System.Windows.Forms.CheckBox chkEachnet;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.ProgressBar prgCollection;
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Stays null until a website has been chosen; btnStart_Click relies on that null to refuse
		/// to start.
		/// </summary>
		private UCCollectionCondition m_NowCollectionControl; //当前网站的采集条件控件
		/// <summary>
		/// A new instance is made on each start, so Stop always addresses the latest run.
		/// </summary>
		private DataHandleCenter m_NowDataHandleCenter; //当前的采集

		public FrmMain()
		{
			InitializeComponent();
			this.Text = Global.SoftName;
			// DisplayMember "Name" and ValueMember "ID", set in InitializeComponent, pick the
			// columns of the returned rows, so each item in the list is a DataRowView.
			lstWebsite.DataSource = new WebsiteList().GetWebsiteInfo("");
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lstWebsite = new System.Windows.Forms.ListBox();
			this.pnlCondition = new System.Windows.Forms.Panel();
			this.grpDataFile = new System.Windows.Forms.GroupBox();
			this.chkTaobao = new System.Windows.Forms.CheckBox();
			this.chkPaiPai = new System.Windows.Forms.CheckBox();
			this.chkExcel = new System.Windows.Forms.CheckBox();
			this.chkShopex = new System.Windows.Forms.CheckBox();
			this.chkECShop = new System.Windows.Forms.CheckBox();
			this.chkEachnet = new System.Windows.Forms.CheckBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.prgCollection = new System.Windows.Forms.ProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.grpDataFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 20);
			this.label1.Text = "采集网站:";
			// 
			// lstWebsite
			// 
			this.lstWebsite.DisplayMember = "Name";
			this.lstWebsite.ValueMember = "ID";
			this.lstWebsite.Location = new System.Drawing.Point(8, 32);
			this.lstWebsite.Name = "lstWebsite";
			this.lstWebsite.Size = new System.Drawing.Size(160, 300);
			this.lstWebsite.TabIndex = 0;
			this.lstWebsite.SelectedIndexChanged += new System.EventHandler(this.lstWebsite_SelectedIndexChanged);
			// 
			// pnlCondition
			// 
			this.pnlCondition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCondition.Location = new System.Drawing.Point(176, 8);
			this.pnlCondition.Name = "pnlCondition";
			this.pnlCondition.Size = new System.Drawing.Size(480, 324);
			this.pnlCondition.TabIndex = 1;
			// 
			// grpDataFile
			// 
			this.grpDataFile.Controls.Add(this.chkTaobao);
			this.grpDataFile.Controls.Add(this.chkPaiPai);
			this.grpDataFile.Controls.Add(this.chkExcel);
			this.grpDataFile.Controls.Add(this.chkShopex);
			this.grpDataFile.Controls.Add(this.chkECShop);
			this.grpDataFile.Controls.Add(this.chkEachnet);
			this.grpDataFile.Location = new System.Drawing.Point(8, 340);
			this.grpDataFile.Name = "grpDataFile";
			this.grpDataFile.Size = new System.Drawing.Size(648, 48);
			this.grpDataFile.TabIndex = 2;
			this.grpDataFile.Text = "生成上传文件";
			// 
			// chkTaobao
			// 
			this.chkTaobao.Location = new System.Drawing.Point(8, 18);
			this.chkTaobao.Name = "chkTaobao";
			this.chkTaobao.Size = new System.Drawing.Size(100, 24);
			this.chkTaobao.Text = "淘宝助手";
			// 
			// chkPaiPai
			// 
			this.chkPaiPai.Location = new System.Drawing.Point(114, 18);
			this.chkPaiPai.Name = "chkPaiPai";
			this.chkPaiPai.Size = new System.Drawing.Size(100, 24);
			this.chkPaiPai.Text = "拍拍助手";
			// 
			// chkExcel
			// 
			this.chkExcel.Location = new System.Drawing.Point(220, 18);
			this.chkExcel.Name = "chkExcel";
			this.chkExcel.Size = new System.Drawing.Size(100, 24);
			this.chkExcel.Text = "Excel";
			// 
			// chkShopex
			// 
			this.chkShopex.Location = new System.Drawing.Point(326, 18);
			this.chkShopex.Name = "chkShopex";
			this.chkShopex.Size = new System.Drawing.Size(100, 24);
			this.chkShopex.Text = "Shopex";
			// 
			// chkECShop
			// 
			this.chkECShop.Location = new System.Drawing.Point(432, 18);
			this.chkECShop.Name = "chkECShop";
			this.chkECShop.Size = new System.Drawing.Size(100, 24);
			this.chkECShop.Text = "ECShop";
			// 
			// chkEachnet
			// 
			this.chkEachnet.Location = new System.Drawing.Point(538, 18);
			this.chkEachnet.Name = "chkEachnet";
			this.chkEachnet.Size = new System.Drawing.Size(100, 24);
			this.chkEachnet.Text = "易趣";
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(480, 396);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(84, 26);
			this.btnStart.TabIndex = 3;
			this.btnStart.Text = "开始采集";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.Enabled = false;
			this.btnStop.Location = new System.Drawing.Point(572, 396);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(84, 26);
			this.btnStop.TabIndex = 4;
			this.btnStop.Text = "停止";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// prgCollection
			// 
			this.prgCollection.Location = new System.Drawing.Point(8, 398);
			this.prgCollection.Name = "prgCollection";
			this.prgCollection.Size = new System.Drawing.Size(464, 22);
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(8, 428);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(648, 40);
			this.lblStatus.Text = "就绪";
			// 
			// FrmMain
			// 
			this.ClientSize = new System.Drawing.Size(664, 472);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstWebsite);
			this.Controls.Add(this.pnlCondition);
			this.Controls.Add(this.grpDataFile);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.prgCollection);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.grpDataFile.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 选择网站：从程序目录载入它的插件，显示它的采集条件控件
		/// </summary>
		private void lstWebsite_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataRowView website = lstWebsite.SelectedItem as DataRowView;
			// There is no row while nothing is selected, so there is nothing to load.
			if (website == null)
			{
				return;
			}
			// AssemblyName is a path relative to the program directory, and WebsiteTemplate is the
			// full type name created from that assembly; the type must implement IWebsiteTemplate
			// or the cast throws.
			Assembly websiteAssembly = Assembly.LoadFrom(Path.Combine(Global.ExePath, website["AssemblyName"].ToString()));
			IWebsiteTemplate websiteTemplate = (IWebsiteTemplate)websiteAssembly.CreateInstance(website["WebsiteTemplate"].ToString());
			if (m_NowCollectionControl != null)
			{
				// Controls.Clear only detaches the old control, so it is disposed here first.
				m_NowCollectionControl.Dispose();
			}
			pnlCondition.Controls.Clear();
			m_NowCollectionControl = websiteTemplate.GetCollectionControl();
			m_NowCollectionControl.Location = new System.Drawing.Point(0, 0);
			pnlCondition.Controls.Add(m_NowCollectionControl);
			lblStatus.Text = website["Name"].ToString() + "  " + website["Remark"].ToString();
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			if (m_NowCollectionControl == null)
			{
				MessageBox.Show("请选择采集网站", Global.SoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			O_CollectionTemplate collectionTemplate = m_NowCollectionControl.GetCollectionTemplate();
			// A null template means no collection starts and nothing else changes.
			if (collectionTemplate == null)
			{
				return;
			}
			O_DataStorageTemplate dataStorageTemplate = new O_DataStorageTemplate();
			// Storage is always the Access type, whatever website is chosen.
			dataStorageTemplate.NowDataStorageType = DataStorageType.Access;
			m_NowDataHandleCenter = new DataHandleCenter();
			m_NowDataHandleCenter.AddCollectionTemplate(collectionTemplate);
			m_NowDataHandleCenter.AddDataStorageTemplate(dataStorageTemplate);
			m_NowDataHandleCenter.AddCollectionHandle(this);
			// The delegate is bound to the control instance that is current now; choosing another
			// website later does not change this run.
			m_NowDataHandleCenter.AddCollectionSumCountHandle(new CollectionSumCountDelegate(m_NowCollectionControl.GetSumCount));
			m_NowDataHandleCenter.IfCreateTaobaoDataFile = chkTaobao.Checked;
			m_NowDataHandleCenter.IfCreatePaiPaiDataFile = chkPaiPai.Checked;
			m_NowDataHandleCenter.IfCreateExcelDataFile = chkExcel.Checked;
			m_NowDataHandleCenter.IfCreateShopexDataFile = chkShopex.Checked;
			m_NowDataHandleCenter.IfCreateECShopDataFile = chkECShop.Checked;
			m_NowDataHandleCenter.IfCreateEachnetDataFile = chkEachnet.Checked;
			// A fresh O_Setting reads the saved settings, as FileTests shows, so changes saved
			// before Start apply to this run.
			m_NowDataHandleCenter.Setting = new O_Setting();
			// Called directly on the UI thread before the start, so the buttons switch before any
			// callback arrives.
			InitDataHandle();
			m_NowDataHandleCenter.StartHandleData();
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			if (m_NowDataHandleCenter != null)
			{
				// This only asks the run to stop; the buttons are reset later, when
				// CollectionFinish comes back.
				m_NowDataHandleCenter.RequireStop();
				ShowInfoText("正在停止采集...");
			}
		}

		/// <summary>
		/// 在界面的线程上执行（采集在自己的线程上回调）
		/// </summary>
		private void RunOnForm(MethodInvoker nowMethod)
		{
			if (this.InvokeRequired)
			{
				// BeginInvoke posts the call and returns at once, so the collection thread never
				// waits on the UI.
				this.BeginInvoke(nowMethod);
			}
			else
			{
				nowMethod();
			}
		}

		#region ICollectionHandle 成员
		public void InitDataHandle()
		{
			btnStart.Enabled = false;
			btnStop.Enabled = true;
			prgCollection.Value = 0;
			lblStatus.Text = "正在采集...";
		}

		public void ShowProgress(int collectionCount, int sumCount)
		{
			RunOnForm(delegate
			{
				// Maximum is at least collectionCount and at least 1, so Value never exceeds it.
				// With sumCount 0 and 5 items collected, Maximum is 5 and the label reads "已采集 5
				// 条". With a sumCount of 20, the label reads "已采集 5 / 20 条".
				prgCollection.Maximum = Math.Max(Math.Max(sumCount, collectionCount), 1);
				prgCollection.Value = Math.Max(collectionCount, 0);
				lblStatus.Text = "已采集 " + collectionCount + (sumCount > 0 ? " / " + sumCount : "") + " 条";
			});
		}

		public void CollectionFinish()
		{
			RunOnForm(delegate
			{
				btnStart.Enabled = true;
				btnStop.Enabled = false;
				// Keeps the last progress text, so the final count stays visible after the prefix.
				lblStatus.Text = "采集完成: " + lblStatus.Text;
			});
		}

		public void ShowInfoText(string infoText)
		{
			RunOnForm(delegate { lblStatus.Text = infoText; });
		}

		public void CollectionFail(O_FailDescribe nowFailDescribe)
		{
			RunOnForm(delegate { lblStatus.Text = "采集出错: " + nowFailDescribe.DescribeMessage; });
		}
		#endregion
	}
}
