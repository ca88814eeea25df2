/*
 * Reads and writes string settings in SystemSetting.ini under Global.SystemDataPath, always in the
 * [Setting] section. The IniFile wrapper is created once per instance, and ReadData returns an
 * empty string for a missing key.
 */
using System;
using DraraRia.Common;
namespace BookInfoCollection.Action
{
    /// <summary>
    /// 系统设定
    /// </summary>
    public class SystemSet
    {
        #region "私有字段"
        private string m_FileName;
        private IniFile m_IniFile;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public SystemSet()
        {
            m_FileName = Global.SystemDataPath + "\\SystemSetting.ini";
            m_IniFile = new DraraRia.Common.IniFile(m_FileName);
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="item">键</param>
        /// <returns>返回读取字符串</returns>
        public string ReadData(string item)
        {
            return m_IniFile.ReadString("Setting", item, "");
        }
        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="item">键</param>
        /// <param name="value">值</param>
        public void SaveData(string item, string value)
        {
            // No value is cached in this class; each ReadData call goes back to IniFile.
            m_IniFile.WriteString("Setting", item, value);
        }
    }
}
