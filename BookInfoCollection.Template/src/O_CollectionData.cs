/*
 * Carries the result of one collection pass from Collection to its success or stop handler: the
 * gathered ArrayList and the ObjectSign value. Collection fills both just before it raises the
 * event. The list is the collector's own instance, so changes a handler makes show up in the
 * collector too.
 */
using System.Collections;

namespace BookInfoCollection.Template
{
    /// <summary>
    ///采集数据类，是Collection类中所用的数据，为了方便采集数据的传送
    ///包含要采集的数据，得到判断采集是否结束的对象
    /// </summary>
    public class O_CollectionData
    {
        /// <summary>
        /// 采集到的数据
        /// </summary>
         private ArrayList m_CollectionDataAL = null ;
       /// <summary>
        /// 采集是否停止的标识，如果采集一次结束外部没有调用采集的标识，就等待。
        /// </summary>
         private object m_ObjectSign = null;

        
        /// <summary>
        /// 采集到的数据
        /// </summary>
         public ArrayList CollectionDataAL
         {
             // This is null until set. Collection always sets it to its own non-null list.
             get
             {
                return m_CollectionDataAL;
             }
             set
             {
                m_CollectionDataAL = value;
             }
         }

           
        /// <summary>
        /// 采集是否停止的标识
        /// </summary>
         public object ObjectSign
         {
             get
             {
                return m_ObjectSign;
             }
             set
             {
                m_ObjectSign = value;
             }
         }
    }
}
