using System;
using DraraRia.Common;
namespace BookInfoCollection.Action.Object
{
    /// <summary>
    /// Kinds of file or database the data can be stored in. Members have implicit values 0 to 6 in
    /// declaration order, so reordering changes them.
    /// </summary>
    public enum DataStorageType
    {
        /// <summary>
        /// Cvs文件
        /// </summary>
        Csv,
        /// <summary>
        /// 文本文件 
        /// </summary>
        Txt,

        /// <summary>
        /// Excel文件
        /// </summary>
        Excel,
        /// <summary>
        /// MS Access
        /// </summary>
        Access,
        /// <summary>
        /// MS SQL Server
        /// </summary>
        MSSql,
        /// <summary>
        /// MySQL
        /// </summary>
        MYSql,
        Oracle
    }
}
