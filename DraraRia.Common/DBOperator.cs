using System;
using System.Data;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace DraraRia.Common
{
	/// <summary>
	/// 数据库类型。
	/// </summary>
	public enum DBType
	{
		/// <summary>
		/// MS Access
		/// </summary>
		ACCESS
	}

	/// <summary>
	/// 数据库操作接口。
	/// </summary>
	public interface IDBOperator
	{
		/// <summary>
		/// 数据库文件名
		/// </summary>
		string DBName
		{
			get;
			set;
		}
		/// <summary>
		/// 数据库所在目录
		/// </summary>
		string DBPath
		{
			get;
			set;
		}
		/// <summary>
		/// 执行一条语句
		/// </summary>
		void Exec(string sql);
		/// <summary>
		/// 查询，返回只有一个表的数据集
		/// </summary>
		DataSet Query(string sql);
	}

	/// <summary>
	/// 数据库操作工厂。
	/// </summary>
	public class DBOperator
	{
		/// <summary>
		/// 得到指定类型数据库的操作对象
		/// </summary>
		public static IDBOperator GetDBOperator(DBType nowDBType)
		{
			return new AccessDBOperator();
		}
	}

	/// <summary>
	/// Access 数据库操作。
	/// Jet 引擎不能在 Mono 上运行，这里由 SQLite（Mono.Data.Sqlite）代替 Jet：
	/// 数据库文件 DBPath\DBName 是一个 SQLite 文件，并为 SQLite 提供程序 SQL 用到的 Access 函数 cstr()。
	/// </summary>
	internal class AccessDBOperator : IDBOperator
	{
		private string m_DBName = "";
		private string m_DBPath = "";

		static AccessDBOperator()
		{
			SqliteFunction.RegisterFunction(typeof(CStrFunction));
		}

		public string DBName
		{
			get { return m_DBName; }
			set { m_DBName = value; }
		}

		public string DBPath
		{
			get { return m_DBPath; }
			set { m_DBPath = value; }
		}

		/// <summary>
		/// 数据库文件的全路径（SQLite 的本地库看不到 MONO_IOMAP，这里自己换成本平台的分隔符）
		/// </summary>
		private string FileName
		{
			get { return Path.Combine(m_DBPath, m_DBName).Replace('\\', Path.DirectorySeparatorChar); }
		}

		private SqliteConnection Open()
		{
			SqliteConnection nowConnection = new SqliteConnection("Data Source=" + FileName + ";Version=3;FailIfMissing=True");
			nowConnection.Open();
			return nowConnection;
		}

		public void Exec(string sql)
		{
			using (SqliteConnection nowConnection = Open())
			using (SqliteCommand nowCommand = new SqliteCommand(sql, nowConnection))
			{
				nowCommand.ExecuteNonQuery();
			}
		}

		public DataSet Query(string sql)
		{
			DataSet result = new DataSet();
			using (SqliteConnection nowConnection = Open())
			using (SqliteDataAdapter nowAdapter = new SqliteDataAdapter(sql, nowConnection))
			{
				nowAdapter.Fill(result);
			}
			return result;
		}
	}

	/// <summary>
	/// Access 的 CStr()：把值转换为字符串。
	/// </summary>
	[SqliteFunction(Name = "cstr", Arguments = 1, FuncType = FunctionType.Scalar)]
	internal class CStrFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (args[0] == null || args[0] is DBNull)
			{
				return DBNull.Value;
			}
			return Convert.ToString(args[0], CultureInfo.InvariantCulture);
		}
	}
}
