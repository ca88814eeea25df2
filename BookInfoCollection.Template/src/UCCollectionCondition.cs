/*
 * Serves as the base WinForms control for one site's collection-condition panel, the control that
 * IWebsiteTemplate.GetCollectionControl returns. Subclasses override GetCollectionTemplate to
 * supply a ready O_CollectionTemplate and GetSumCount to report a record total for a URL. The base
 * versions return null and 0. MaxPage is a shared constant limit of 2000 pages.
 */
using System.Windows.Forms;

namespace BookInfoCollection.Template
{
    /// <summary>
    /// 采集的按钮控件
    /// </summary>
    public class UCCollectionCondition : UserControl
    {
        /// <summary>
        /// 采集的最大页数
        /// </summary>
        public const int MaxPage = 2000;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCCollectionCondition()
        {
            // This sets only the control's name and its default size of 460 by 300. Subclasses add
            // their own child controls.
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose and not from the
            // finalizer path. components stays null unless something creates it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // UCCollectionCondition
            // 
            this.Name = "UCCollectionCondition";
            this.Size = new System.Drawing.Size(460, 300);

        }
        #endregion

        /// <summary>
        /// 如果控件支持保存图书信息模块进行采集，就返回采集所必需的信息
        /// </summary>
        /// <returns></returns>
        public virtual O_CollectionTemplate GetCollectionTemplate()
        {
            // null tells the caller that this control offers no saved template for collection.
            return null;
        }

        /// <summary>
        /// 用url得到采集的总数
        /// </summary>
        /// <param name="url">url</param>
        /// <returns></returns>
        public virtual int GetSumCount(string url)
        {
            // The base control cannot count records, so it reports 0 for any URL.
            return 0;
        }
    }
}
