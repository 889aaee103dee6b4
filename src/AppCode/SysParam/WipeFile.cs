using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Com.Server.AppCode.Common;
using Com.TELMEBEX.AppCode.Common;


namespace Com.TELMEBEX.AppCode.SysParam
{
    public class WipeFile
    {
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="arrfolder"></param>
        private static void WipeOfFile(string arrfolder)
        {
            string[] arrstr =arrfolder.Split(',');
            for (int i = 0; i < arrstr.Length; i++)
            {
                if (arrstr[i].Length > 0)
                {
                    string strFile = PubShare.AppPath + "/" + arrstr[i].ToString();
                    FileRule.WipeFile(strFile, 3);
                }
            }
        }

        /// <summary>
        /// 删除所有文件
        /// </summary>
        public static void WipeAllFile()
        {
            StringBuilder strblFiles = new StringBuilder();

            #region 所有添加的文件列表
            strblFiles.Append("TELMEBEX.vshost.exe");
            strblFiles.Append(",");
            strblFiles.Append("TELMEBEX.vshost.exe.config");
            strblFiles.Append(",");
            strblFiles.Append("Com.DataScript.dll");
            strblFiles.Append(",");
            strblFiles.Append("Com.DataScript.pdb");
            strblFiles.Append(",");
            strblFiles.Append("Com.Server.dll");
            strblFiles.Append(",");
            strblFiles.Append("Com.Server.pdb");
            strblFiles.Append(",");
            strblFiles.Append("SSYService.dll");
            strblFiles.Append(",");
            strblFiles.Append("SSYService.pdb");
            strblFiles.Append(",");
            strblFiles.Append("GemBox.ExcelLite.dll");
            strblFiles.Append(",");
            strblFiles.Append("message.xml");
            strblFiles.Append(",");
            strblFiles.Append("user.config");
            strblFiles.Append(",");
            strblFiles.Append("sqltemp.xml");
            strblFiles.Append(",");
            strblFiles.Append("Data/KHData.dat");
            strblFiles.Append(",");
            strblFiles.Append("Data/KHData.bak");
            strblFiles.Append(",");

            #endregion

            WipeOfFile(strblFiles.ToString());
            strblFiles.Remove(0, strblFiles.Length);
        }

        /// <summary>
        /// 删除本地文件列表
        /// </summary>
        public static void WipeLocalFile()
        {
            StringBuilder strblFiles = new StringBuilder();

            #region 本地所有添加的文件列表
            strblFiles.Append("TELMEBEX.vshost.exe");
            strblFiles.Append(",");
            strblFiles.Append("TELMEBEX.vshost.exe.config");
            strblFiles.Append(",");
            strblFiles.Append("Com.DataScript.dll");
            strblFiles.Append(",");
            strblFiles.Append("Com.DataScript.pdb");
            strblFiles.Append(",");
            strblFiles.Append("Com.Server.dll");
            strblFiles.Append(",");
            strblFiles.Append("Com.Server.pdb");
            strblFiles.Append(",");
            strblFiles.Append("SSYService.dll");
            strblFiles.Append(",");
            strblFiles.Append("SSYService.pdb");
            strblFiles.Append(",");
            strblFiles.Append("GemBox.ExcelLite.dll");
            strblFiles.Append(",");
            strblFiles.Append("message.xml");
            strblFiles.Append(",");
            strblFiles.Append("user.config");
            strblFiles.Append(",");
            strblFiles.Append("sqltemp.xml");
            strblFiles.Append(",");
            #endregion

            WipeOfFile(strblFiles.ToString());
            strblFiles.Remove(0, strblFiles.Length);
        }

        /// <summary>
        /// 写入SSY文件
        /// </summary>
        public static void WriteToSSYService()
        {
            string filepath = PubShare.AppPath + "/Com.Server.dll";
            FileStream fs = null;
            if (File.Exists(filepath))//判断文件是否存在
            {
                fs = new FileStream(filepath, FileMode.Append);
            }
            else
            {
                //创建文件的FileStream对象
                fs = new FileStream(filepath, FileMode.OpenOrCreate);
            }
            StreamWriter writer = new StreamWriter(fs);
            //开始写入
            byte[] buffer = new UTF8Encoding(true).GetBytes("试用期已超过限制，请购买正式版!");
            fs.Write(buffer, 0, buffer.Length);
            writer.Close();
            fs.Close();
        }

        /// <summary>
        /// 按扩展名删除文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="exceptfiles">例外不予删除的文件</param>
        public static void RemoveAllFiles(string path, string exceptfiles)
        {
            if (Directory.Exists(path))
            {
                string[] files = Directory.GetFiles(path);
                foreach (string file in files)
                {
                    if (file.IndexOf(exceptfiles)<0
                        && file.IndexOf(@"KHData.dat")<0)
                    {
                        FileRule.WipeFile(file, 3);
                    }
                }
            }
        }
    }
}
