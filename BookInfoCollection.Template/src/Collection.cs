/*
 * Runs one collection pass on a worker thread and reports the outcome through events. Start
 * creates a thread for CollectionData, which raises the init and start events in that order, then
 * calls the overridable HandleCollectionData, which fills the shared m_CollectionDataAL.
 * Afterwards it wraps that list and ObjectSign in an O_CollectionData and raises either the
 * success event or the stop event, depending on m_StopFlag. An exception anywhere in that sequence
 * goes to the failure event instead. Every event, including progress from ShowCollectionProgress,
 * is raised on the worker thread, so handlers run there and not on the thread that called Start.
 */
using System;
using System.Collections;
using System.Threading;

namespace BookInfoCollection.Template
{
    /// <summary>
    /// 采集执行者
    /// </summary>
    public class Collection : BaseClass
    {
        /// <summary>
        /// 采集到的数据
        /// </summary>
        public ArrayList m_CollectionDataAL = null;
        /// <summary>
        /// 停止采集的标记
        /// </summary>
        public bool m_StopFlag=false;
        /// <summary>
        /// 采集是否停止的标识，如果采集一次结束外部没有调用采集的标识，就等待。
        /// </summary>
        private object m_ObjectSign = null;

        #region 事件定义

        /// <summary>
        /// 初始化采集事件
        /// </summary>
        public event InitSearch InitSearchEvent;
        /// <summary>
        /// 开始采集事件
        /// </summary>
        public event StartSearch StartSearchEvent;
        /// <summary>
        /// 停止采集事件
        /// </summary>
        public event StopSearch StopSearchEvent;
        /// <summary>
        /// 采集失败事件
        /// </summary>
        public event FailSearch FailSearchEvent;
        /// <summary>
        /// 采集成功事件
        /// </summary>
        public event SuccessSearch SuccessSearchEvent;
        /// <summary>
        /// 显示采集数量的事件
        /// </summary>
        public event ShowProgress ShowProgressEvent;

        #endregion

        #region 委托定义
        /// <summary>
        /// 初始化采集的委托
        /// </summary>
        public delegate void InitSearch();
        /// <summary>
        /// 开始采集的委托
        /// </summary>
        public delegate void StartSearch();
        /// <summary>
        /// 停止采集的委托
        /// </summary>
        public delegate void StopSearch(O_CollectionData collectionData);
        /// <summary>
        /// 采集失败的委托
        /// </summary>
        public delegate void FailSearch(Exception ee);
        /// <summary>
        /// 采集成功的委托
        /// </summary>
        public delegate void SuccessSearch(O_CollectionData collectionData);
        /// <summary>
        /// 进度的委托
        /// </summary>
        /// <param name="collectionCount">采集数据总个数</param>
        /// <param name="recordSumCount">记录总个数</param>
        public delegate void ShowProgress(int collectionCount, int recordSumCount);
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public Collection()
        {
            // Events start with no subscribers. The list is created here, so HandleCollectionData
            // overrides can add to it at once without a null check.
            InitSearchEvent = null;
            StartSearchEvent = null;
            FailSearchEvent = null;
            SuccessSearchEvent = null;
            ShowProgressEvent = null;
            m_CollectionDataAL = new ArrayList();
        }   

        /// <summary>
        /// 开始采集
        /// </summary>
        public void Start()
        {
            // Each call starts a new, non-background thread, so the process stays alive until the
            // pass ends. Two calls run two passes that share the same list and stop flag.
            Thread newThread = new Thread(CollectionData);
            newThread.Start();
        }

        /// <summary>
        /// 采集的数据
        /// </summary>
        private void CollectionData()
        {
            //调用准备方法
            try
            {
                // Handlers are optional. Init always runs before start, and both run before any
                // data is handled.
                if (InitSearchEvent != null)
                {
                    InitSearchEvent();
                }
                if (StartSearchEvent != null)
                {
                    StartSearchEvent();
                }
                //开始采集
                HandleCollectionData();
                // The result object is built only when a success or stop handler could receive it.
                if (SuccessSearchEvent != null || StopSearchEvent != null)
                {
                    O_CollectionData newOCollectionData = new O_CollectionData();
                    // The collector's own ArrayList is handed over by reference and not copied, so
                    // handlers see the same list that a later pass on this instance adds to.
                    newOCollectionData.CollectionDataAL = m_CollectionDataAL;
                    newOCollectionData.ObjectSign = m_ObjectSign;
                    // The flag is read after HandleCollectionData returns, so a stop requested
                    // during handling counts. For example, with StopFlag false and only a stop
                    // handler subscribed, neither event fires.
                    if (m_StopFlag == false && SuccessSearchEvent != null)
                    {
                        //采集完毕，执行成功采集的委托
                        SuccessSearchEvent(newOCollectionData);
                    }
                    else if (m_StopFlag && StopSearchEvent != null)
                    {
                        //采集停止，执行停止采集的委托
                        StopSearchEvent(newOCollectionData);
                    }
                }
            }
            catch (Exception ee)
            {
                // This also catches exceptions thrown by the init, start, success or stop
                // handlers, so a failing success handler leads to the failure event. With no
                // failure handler, the exception is swallowed and the thread simply ends.
                if (FailSearchEvent != null)
                {
                    //采集失败，执行采集失败的委托
                    FailSearchEvent(ee);
                }
            }
        }

        /// <summary>
        /// 处理采集的数据
        /// </summary>
        protected virtual void HandleCollectionData()
        {
        }

        /// <summary>
        /// 显示采集的进度
        /// </summary>
        /// <param name="collectionCount">采集的个数</param>
        /// <param name="recordSumCount">总个数</param>
        protected void ShowCollectionProgress(int collectionCount, int recordSumCount)
        {
            // Subclasses call this from HandleCollectionData, so the handler runs on the worker
            // thread. With no subscriber, the call does nothing.
            if (ShowProgressEvent != null)
            {
                ShowProgressEvent(collectionCount, recordSumCount);
            }
        }

        /// <summary>
        /// 得到或设置是否终止标记
        /// </summary>
        public bool StopFlag
        {
            // This wraps the same field that is also public, so both set the same state. Only the
            // check after HandleCollectionData reads it here, so an override must poll it itself
            // to stop early.
            get
            {
                return m_StopFlag;
            }
            set
            {
                m_StopFlag = value;
            }
        }
            /// <summary>
        /// 采集是否停止的标识，如果采集一次结束外部没有调用采集的标识，就等待。
        /// </summary>
        public object ObjectSign
        {
            // Collection itself only copies this value into the O_CollectionData it sends to the
            // success or stop handler.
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
