/*
 * Static paths, names and defaults shared across the program, all built from the executable's
 * startup folder. Values are computed on each access, so LogFileName and SoftName follow the
 * current date and registration state, and GlobalOEMSoft builds a new object from the SoftType app
 * setting every time. GetDBOperator returns a database operator for DataCenter.mdb in SystemData,
 * or null when the valid-code check fails.
 */
using System;
using System.Windows.Forms;
using DraraRia.Common;

namespace BookInfoCollection.Action
{
	/// <summary>
	/// 系统全局类。
	/// </summary>
	public class Global
	{
        /// <summary>
		/// 存放当前程序的路径。
		/// </summary>
		public static string ExePath
		{
			get{return Application.StartupPath;}
		}

		/// <summary>
		/// 系统数据路径。
		/// </summary>
		public static string SystemDataPath
		{
            get { return Global.ExePath + "\\SystemData"; }
		}

		/// <summary>
		/// 模板备份路径。
		/// </summary>
		public static string SystemBakDataPath
		{
            get { return Global.ExePath + "\\SystemData\\TemplateBak"; }
		}

		/// <summary>
		/// 系统日志文件路径。
		/// </summary>
		public static string SystemLogPath
		{
            get { return Global.ExePath + "\\SystemLog"; }
		}
		/// <summary>
		/// 系统设置文件。
		/// </summary>
		public static string SystemIniFile
		{
            get { return Global.ExePath + "\\SystemData\\SystemSetting.ini"; }
		}
		/// <summary>
		/// 系统日志文件名。
		/// </summary>
		public static string LogFileName
		{
			// Includes the current day, so each day's log goes to a new file.
			get{return "SystemLog" + System.DateTime.Now.ToString("yyyyMMdd") + " .txt";}
		}

        public static string DataPath
        {
            get { return Global.ExePath + "\\Data"; }
        }

        public static string ImagePath
        {
            get { return Global.ExePath + "\\DataImage"; }
        }
		/// <summary>
		/// Mutable static field shared by all code in the program; it starts empty.
		/// </summary>
		public static string ValidCode = "";

        public static string SoftName
        {
            get 
            {
                // Registered users see the OEM name with the version; others see a longer title
                // marked as the trial version.
                if (UserRegiter.IsValidUser())
                {
                    return GlobalOEMSoft.SoftName + " V9.8"; 
                }
                else
                {
                    return GlobalOEMSoft.SoftName + "飞鸿图书采集软件 V9.8(试用版)";
                }
            }
        }

        public static OEMSoft GlobalOEMSoft
        {
            get
            {
                // A SoftType of "1" selects one OEM type; any other or missing value selects the
                // other.
                if (System.Configuration.ConfigurationSettings.AppSettings["SoftType"] == "1")
                {
                    return new QuanoLorOEM();
                }
                else
                {
                    return new RenveRixOEM();
                }
            }
        }

        public static string SoftVersion
        {
            get
            {
                return "8.12";
            }
        }

        public static double DefaultPriceValue
        {
            // Sentinel for an unset price, far below any real price.
            get { return -99999999.999; }
        }

        public static DateTime DefaultDateValue
        {
            // DateTime.MinValue marks an unset date.
            get { return DateTime.MinValue; }
        }

        public static string DataTableName
        {
            get { return "tb_BookInfo"; }
        }
        public static IDBOperator GetDBOperator()
        {
            // Callers must handle null, returned when Util.CheckValidCode fails.
            if(!Util.CheckValidCode())
            {
                return null;
            }
            // The database file is DataCenter.mdb inside SystemData.
            IDBOperator DBUtil=DBOperator.GetDBOperator(DBType.ACCESS);
            DBUtil.DBName = "DataCenter.mdb";
            DBUtil.DBPath = Global.SystemDataPath;
            return DBUtil;
        }
    }
}
