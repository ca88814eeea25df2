/*
 * Produces page URLs by putting each number from BeginNum to EndNum, inclusive, in place of the
 * literal text "PageNum" in TempalteUrl. It follows the IEnumerator pattern: MoveNext advances the
 * number and checks the bound, and Current builds the URL. For example, with a URL ending in
 * "page=PageNum", BeginNum 3 and EndNum 5, the loop yields page=3, page=4 and page=5, and the
 * fourth MoveNext returns false.
 */
using System;
using System.Collections;

namespace BookInfoCollection.Template
{
    /// <summary>
    /// URL模板
    /// </summary>
    public class O_UrlTemplate:IEnumerator
    {
        private int m_BeginNum;
        private int m_EndNum;
        private string m_TempalteUrl;
        private int m_CurrentNum;   

        /// <summary>
        /// 构造函数
        /// </summary>
        public O_UrlTemplate()
        {
            // The constructor sets the field and not the property, so m_CurrentNum stays at its
            // default of 0. That equals BeginNum - 1 for the default of 1, so the first MoveNext
            // still lands on 1.
            m_BeginNum = 1;
            m_EndNum = MaxNum;
        }

        /// <summary>
        /// 开始数字
        /// </summary>
        public int BeginNum
        {
            get
            {
                return m_BeginNum;
            }
            set
            {
                m_BeginNum = value;
                // Setting the start also rewinds the position to just before it. Setting EndNum
                // does not move the position.
                m_CurrentNum = m_BeginNum - 1;
            }
        }

        /// <summary>
        /// 结束数字
        /// </summary>
        public int EndNum
        {
            get
            {
                return m_EndNum;
            }
            set
            {
                m_EndNum = value;
            }
        }

        /// <summary>
        /// 限制最大可采集的数据
        /// </summary>
        public int MaxNum
        {
            get
            {
                return 100000;
            }
        }
        /// <summary>
        /// 模板URL
        /// </summary>
        public string TempalteUrl
        {
            get
            {
                return m_TempalteUrl;
            }
            set
            {
                m_TempalteUrl = value;
            }
        }

        #region 实现IEnumerator接口
        
        /// <summary>
        /// 复位
        /// </summary>
        public void Reset()
        {
            m_CurrentNum = m_BeginNum - 1;
        }

        /// <summary>
        /// 得到现在的URL
        /// </summary>
        public Object Current
        {
            get
            {
                // Every occurrence of "PageNum" is replaced. Reading Current before the first
                // MoveNext gives the number BeginNum - 1, and a null TempalteUrl throws here.
                return m_TempalteUrl.Replace("PageNum", m_CurrentNum.ToString());
            }
        }

        /// <summary>
        /// 移动到下一个
        /// </summary>
        public bool MoveNext()
        {
            //如果不满足条件就直接返回
            m_CurrentNum = m_CurrentNum + 1;
            // The number keeps rising on each call, even past the end, so a finished enumeration
            // needs Reset before reuse. If EndNum is less than BeginNum, the first call already
            // returns false.
            if (m_CurrentNum > m_EndNum)
            {
                return false;
            }
            else
            {

                return true;
            }
        }

        #endregion

    }
}
