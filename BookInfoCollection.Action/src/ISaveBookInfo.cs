/*
 * Declares the contract for persisting a list of collected book records.
 */
using System;

using System.Collections;

namespace BookInfoCollection.Action
{
	/// <summary>
	/// ISaveBookInfo 的摘要说明。
	/// </summary>
	public interface ISaveBookInfo
	{
		void SaveBookInfo(ArrayList bookInfoAL);
    }
}
