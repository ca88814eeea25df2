/*
 * Writes text to a per-day file under Global.DataPath, turning HTML line breaks into Windows
 * newlines and logging any failure along with the code.
 */
using System;
using System.IO;
using System.Text;

namespace BookInfoCollection.Action
{
    /// <summary>
    /// 将内容按日期保存到文本文件中
    /// </summary>
    class WenFile
    {
        public WenFile()
        {
        }

        /// <summary>
        /// 写文本文件
        /// </summary>
        /// <param name="code"></param>
        /// <param name="context"></param>
        public static void CreateFile(string code, string context)
        {
            StreamWriter sw = null;
            try
            {
                // Example: code 42 writes DataPath\Other\<yyyyMMdd>\42.txt as UTF-8, replacing any
                // existing file; the dated folder is not created here, so if it is missing
                // StreamWriter throws and the error is logged.
                string fileName = Global.DataPath + "\\Other\\" + DateTime.Now.ToString("yyyyMMdd") + "\\" + code + ".txt";
                sw = new StreamWriter(fileName, false, System.Text.Encoding.UTF8);
                // Only the exact forms <br/> and <br> are converted; a null context throws here
                // and is logged like other failures.
                context = context.Replace("<br/>", "\r\n");
                context = context.Replace("<br>", "\r\n");
                sw.Write(context);

            }
            catch (System.Exception e)
            {
                Util.WriteLog("WenFile", "CreateFile", e.ToString(), code);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }

        }



      

    }
}
