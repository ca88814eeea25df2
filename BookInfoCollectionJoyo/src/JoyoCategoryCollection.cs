/*
 * Downloads one category listing page, takes each link found between the assort div and the 总分类
 * marker, and appends one O_Category per link to the inherited m_CollectionDataAL list. An entry
 * with empty text and Url "-1" is added first, so the list ends with one item more than the number
 * of links. The page address is fixed at construction, either the built-in default or the caller's
 * value.
 */
using System;
using System.Windows.Forms;
using BookInfoCollection.Template;
using DraraRia.Common;

namespace BookInfoCollectionJoyo
{
    /// <summary>
    /// 卓越网分类采集
    /// </summary>
    internal class JoyoCategoryCollection : Collection
    {
        private const int CodePage = 65001;			//编码

        string m_Url;

        public JoyoCategoryCollection ()
        {
            m_Url = "http://www.joyo.com/browse/browse.asp?nodeID=51080&sortType=market&showType=1&uid=9gsgc45nsa9ausm99gss77gga";
        }

        public JoyoCategoryCollection (string url)
        {
            m_Url = url;
        }

        protected override void HandleCollectionData()
        {
            string strText = HtmlPage.GetPageContextByGet ( m_Url,CodePage);

            // The first pattern marks the region to search; the second captures each anchor's href
            // as URL and its inner text as Text, so every list item is a GroupCollection read by
            // those names below.
            System.Collections.ArrayList multiAL =ParseContext.GetHandleGroupResultByRange (strText,"<div id=.assort.>.*总分类",@"<a href=.(?<URL>.+?).>(?<Text>[^<]*)</a>");
 
            O_Category categoryCollectionData = new O_Category();

            categoryCollectionData.Text = "";
            categoryCollectionData.Url = "-1";
            m_CollectionDataAL.Add ( categoryCollectionData );

            for(int i=0; i<multiAL.Count;i++)
            {		
                categoryCollectionData = new O_Category ();

                categoryCollectionData.Text =Util.DeleteEnter((((System.Text.RegularExpressions.GroupCollection)multiAL[i])["Text"]).ToString()).Trim();
                
                // An href that already contains either absolute site host is kept unchanged; any
                // other href is taken as relative and prefixed with the base host, so "b/123"
                // becomes the base host followed by "b/123".
                if( (((System.Text.RegularExpressions.GroupCollection)multiAL[i])["URL"]).ToString().IndexOf ("http://www.amazon.cn")!=-1 ||
                    (((System.Text.RegularExpressions.GroupCollection)multiAL[i])["URL"]).ToString().IndexOf ("http://www.joyo.com")!=-1)
                {
                    categoryCollectionData.Url = (((System.Text.RegularExpressions.GroupCollection)multiAL[i])["URL"]).ToString();
                }
                else
                {
                    categoryCollectionData.Url = "http://www.amazon.cn/"+(((System.Text.RegularExpressions.GroupCollection)multiAL[i])["URL"]).ToString();
                }

                m_CollectionDataAL.Add ( categoryCollectionData );
            }
        }

        /// <summary>
        /// 输出测试数据
        /// </summary>
        /// <param name="categoryAL"></param>
        [System.Diagnostics.Conditional("DEBUG")]
        void PrintJoyoCategory(System.Collections.ArrayList categoryAL)
        {
            for(int i=0;i< categoryAL.Count;i++)
            {			
                O_Category categoryData =(O_Category) categoryAL[i];
            }
        }
    }
}
