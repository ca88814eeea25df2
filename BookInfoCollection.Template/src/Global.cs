namespace BookInfoCollection.Template
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public class Global
    {
        /// <summary>
        /// 得到展翅软件的名称
        /// </summary>
        public static string SoftName
        {
            // Read-only with no setter, so every call returns the same fixed name.
            get
            {
                return "展翅图书采集软件";
            }
        }
    }
}
