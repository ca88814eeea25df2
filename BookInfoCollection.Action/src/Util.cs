/*
 * Static helpers used across the collection code: null and numeric checks, a check against a fixed
 * code, log writing, WinForms list binding, block-wise file reading, path splitting, downloading,
 * launching Internet Explorer and building marker HTML. The only state they keep is the machine
 * code, computed on first request and cached in a static field, which GetUserFlag embeds in every
 * marker. Several helpers read paths and codes from Global, so those must be set before the
 * helpers are called.
 */
namespace BookInfoCollection.Action
{
	using System.Windows.Forms;
	using System.Collections;
	using System.Data;
	using System;
	using DraraRia.Common;
    using System.Text;
    using System.IO;
    using System.Diagnostics;
    
    /// <summary>
	/// Util 的摘要说明。
	/// </summary>
	public class Util
	{
		/// <summary>
		/// Returns true only for a null reference; an argument typed as string binds to the string
		/// overload below instead.
		/// </summary>
		public static bool IsNull(object nowObject)
		{
			if(nowObject == null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Whitespace-only text also counts as null, so "  " returns true.
		/// </summary>
		public static bool IsNull(string strObject)
		{
			if(strObject == null || strObject.Trim() == "")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Returns true only when Global.ValidCode equals the constant joined here.
		/// </summary>
		internal static bool CheckValidCode()
		{
			if (Global.ValidCode != "DraraRia" + "2006" )
			{
				//不合法的验证信息
				return false;
			}
			return true;
		}
		public static void WriteLog(string className,string functionName,string errorText,params object[] paramsObjects)
		{
			// A new SystemLog is made on every call, writing to the file LogFileName inside
			// SystemLogPath, and the extra params are passed through unchanged.
			SystemLog nowSystemLog = new SystemLog(Global.SystemLogPath + "\\" + Global.LogFileName);
			nowSystemLog.WriteLog(className,functionName,errorText,paramsObjects);
		}


        /// <summary>
        /// Combox绑定数据源及显示字段和值字段
        /// </summary>
        /// <param name="nowComboBox"></param>
        /// <param name="bindDataSourDV">需要绑定的数据源</param>
        /// <param name="displayMember">需要显示的字段</param>
        /// <param name="valueMember">对应的值列</param>
        public static void InitCombox(ComboBox nowComboBox,DataView bindDataSourDV,string displayMember,string valueMember)
		{
			nowComboBox.DataSource = bindDataSourDV;
			nowComboBox.DisplayMember = displayMember;
			nowComboBox.ValueMember = valueMember;

		}
		public static void InitCombox(ComboBox nowComboBox,ArrayList bindDataSourAL,string displayMember,string valueMember)
		{
			nowComboBox.DataSource = bindDataSourAL;
			nowComboBox.DisplayMember = displayMember;
			nowComboBox.ValueMember = valueMember;
		}
		
		public static void InitListBox(ListBox nowListBox,DataView bindDataSourDV,string displayMember,string valueMember)
		{
			nowListBox.DataSource = bindDataSourDV;
			nowListBox.DisplayMember = displayMember;
			nowListBox.ValueMember = valueMember;

		}
        /// <summary>
        /// 按指定代码页读取文件内容(-1 为默认编码，如 CP936)
        /// </summary>
        /// <param name="fileName"></param>
        public static string GetFileContext(string fileName,int codePage)
		{
            StreamReader sr ;
            string fileContext = "";
            // -1 lets StreamReader choose its own default encoding; any other value goes to
            // Encoding.GetEncoding, which throws for an unknown code page before the try block is
            // reached.
            if(codePage == -1)
            {
                sr = new StreamReader(fileName);
            }
            else
            {
                sr = new StreamReader(fileName, Encoding.GetEncoding(codePage));
			}

            try
            {
                char[] blockData = new char[12800];
                // Reads up to 12800 chars per pass until Read returns 0 at end of stream; if
                // reading throws, the text gathered so far is returned and the reader is still
                // closed.
                int count = sr.Read(blockData, 0, 12800);
                while (count > 0)
                {
                    string dataRead = new string(blockData, 0, count);
                    fileContext +=dataRead.ToString();
                    count = sr.Read(blockData, 0, 12800);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                sr.Close();
            }
            return fileContext;
		}

        
        
        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        /// <param name="textValue"></param>
        /// <returns></returns>
        public static bool IsNumeric(string textValue)
        {
            // Parsing uses the current culture, so "1e3" and "-2.5" give true, "" and "abc" throw
            // and give false, and a null string converts to 0 and gives true.
            try
            {
                Convert.ToDouble(textValue);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取机器码
        /// </summary>
        /// <returns></returns>
        private static string m_MachineCode;
        public static string GetMachineCode()
        {
            // The three hardware values are joined once and reused by every later call.
            if (m_MachineCode == null)
            {
                DraraRia.Common.HardwareInfo nHardwareInfo = new DraraRia.Common.HardwareInfo();
                m_MachineCode = nHardwareInfo.GetCpuID() + nHardwareInfo.GetHardDiskID() + nHardwareInfo.GetMacAddress();
            }
            return m_MachineCode;

        }
        /// <summary>
        /// 根据全路径获取文件的路径
        /// </summary>
        /// <param name="fileName"></param>
        public static string GetFilePath(string fileName)
        {
            // Example: C:\a\b.txt has its last backslash at index 4, giving C:\a; with no
            // backslash LastIndexOf returns -1 and Substring throws.
            return fileName.Substring(0,fileName.LastIndexOf("\\"));
        }
        /// <summary>
        /// 根据全路径获取文件名(从右边开始截断)
        /// </summary>
        /// <param name="fileName"></param>
        public static string GetFileName(string fileName)
        {
            int allLength = fileName.Length;
            int indexLength = fileName.LastIndexOf("\\");
            // Example: C:\a\b.txt has 10 chars with its last backslash at 4, so Substring(5, 5)
            // gives b.txt; with no backslash the index is -1 and the whole name comes back.
            return fileName.Substring(indexLength + 1, allLength - indexLength - 1);
        }



        /// <summary>
        /// 下载文件（经过 WebRequest 的默认代理）保存到指定的全路径
        /// </summary>
        /// <param name="url">文件地址</param>
        /// <param name="fileName">本地文件名</param>
        /// <param name="fullPath">保存的全路径</param>
        public static void DownloadFile(string url, string fileName, string fullPath)
        {
            using (System.Net.WebClient nowWebClient = new System.Net.WebClient())
            {
                // Blocks until the file is written to fullPath; the WebClient is disposed even if
                // the download throws.
                nowWebClient.DownloadFile(url, fullPath);
            }
        }

        /// <summary>
        /// 调用浏览器访问URL
        /// </summary>
        /// <param name="url"></param>
        public static void OpenUrl(string url)
        {
            Process browserProcess = new Process();
            try
            {
                browserProcess.StartInfo.UseShellExecute = false;
                browserProcess.StartInfo.FileName = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Internet Explorer\\IEXPLORE.exe";
                // Quotes in the URL become %22 so the URL stays one quoted argument; a null URL is
                // passed as empty.
                browserProcess.StartInfo.Arguments = " -new \"" + (url ?? "").Replace("\"", "%22") + "\"";
                browserProcess.Start();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 获取标记
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string GetUserFlag(int index)
        {
            string strValidHTML = @"<div id=[Flag]_[Ran]></div>"; //0;
            string strErrorHTML = @"<p id=[Flag]_[Ran]  0    1></p>"; //1;
            string strNullHTML = @"<p id=[Flag]_[Ran]  dfsdf fsdfdfsdfs></p>"; //2
            string strInvalidHTML = @"<p id=[Flag]_[Ran] dfsdf fsdf d></p>"; //3
            string strDisableHTML = @"<div id=[Flag]_[Ran] dfsffdf  dfsffadffsd></div>"; //4
            string flagValid = "";

            // The remainder picks one of five templates, e.g. index 7 gives 2 and the third; a
            // negative index gives a negative remainder, matches no branch, and the result is an
            // empty string.
            if (index % 5 == 0)
            {
                flagValid = strValidHTML;
            }
            else if (index % 5 == 1)
            {
                flagValid = strErrorHTML;
            }
            else if (index % 5 == 2)
            {
                flagValid = strNullHTML;
            }
            else if (index % 5 == 3)
            {
                flagValid = strInvalidHTML;
            }
            else if (index % 5 == 4)
            {
                flagValid = strDisableHTML;
            }


            // [Flag] takes the cached machine code and [Ran] the current tick count, so calls made
            // at different ticks produce different ids.
            flagValid = flagValid.Replace("[Flag]", GetMachineCode());
            flagValid = flagValid.Replace("[Ran]", DateTime.Now.Ticks.ToString());

            return flagValid;
        }

    }
}
