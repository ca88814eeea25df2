/*
 * Holds a book search's criteria: title, code, price, author, publication date, publisher and
 * cover path. The constructor gives unset fields marker values. The strings start as null, Price
 * as -1 and CreateDate as DateTime.MaxValue. Callers can compare against these to tell which
 * criteria were actually given.
 */
using System;

namespace BookInfoCollection.Template
{
    /// <summary>
    /// 搜索条件类
    /// </summary>
    public class O_SearchCondition
    {
        private string m_Name;
        private string m_Code;
        private double m_Price;
        private string m_Author;
        private DateTime m_CreateDate;
        private string m_PressName;
        private string m_BookImgPath;

        /// <summary>
        /// 构造函数
        /// </summary>
        public O_SearchCondition()
        {
            m_Name = null;
            m_Code = null;
            m_Author = null;
            // -1 and DateTime.MaxValue lie outside ordinary prices and dates, so they can mark a
            // price or date that was never set.
            m_Price = -1;
            m_PressName = null;
            // BookImgPath is not assigned here, but as a string field it already starts as null.
            m_CreateDate = DateTime.MaxValue;
        }

        /// <summary>
        /// 得到或设置书名
        /// </summary>
        public string Name { get { return m_Name; } set { m_Name = value; } }
        /// <summary>
        /// 得到或设置条码
        /// </summary>
        public string Code { get { return m_Code; } set { m_Code = value; } }
        /// <summary>
        /// 得到或设置价格
        /// </summary>
        public double Price { get { return m_Price; } set { m_Price = value; } }
        /// <summary>
        /// 得到或设置作者
        /// </summary>
        public string Author { get { return m_Author; } set { m_Author = value; } }
        /// <summary>
        /// 得到或设置出版日期
        /// </summary>
        public DateTime CreateDate { get { return m_CreateDate; } set { m_CreateDate = value; } }
        /// <summary>
        /// 得到或设置出版社
        /// </summary>
        public string PressName { get { return m_PressName; } set { m_PressName = value; } }
        /// <summary>
        /// 得到或设置封面路径
        /// </summary>
        public string BookImgPath { get { return m_BookImgPath; } set { m_BookImgPath = value; } }
    }
}
