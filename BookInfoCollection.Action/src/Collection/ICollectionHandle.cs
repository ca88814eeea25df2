namespace BookInfoCollection.Action.Collection
{
	using System;

	/// <summary>
	/// ICollectionHandle 的摘要说明。
	/// </summary>
	public interface ICollectionHandle
	{   
		/// <summary>
		/// 获取回调句柄
		/// </summary>
		void InitDataHandle();

		/// <summary>
		/// 采集进度条
		/// </summary>
		/// <param name="collectionCount">采集完成数</param>
		void ShowProgress(int collectionCount,int sumCount);

		/// <summary>
		/// 页面采集完成
		/// </summary>
		void CollectionFinish();

		/// <summary>
		/// 显示提示信息
		/// </summary>
		/// <param name="infoText"></param>
		void ShowInfoText(string infoText);

        /// <summary>
        /// 显示详细的错误信息
        /// </summary>
        /// <param name="nowFailDescribe"></param>
        void CollectionFail(BookInfoCollection.Action.Object.O_FailDescribe nowFailDescribe);
    }
}
