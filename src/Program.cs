using System;
using System.IO;
using System.Windows.Forms;
using Com.Server.AppCode.DAO;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.Forms.SysParam;

namespace Com.TELMEBEX
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Init runs before the first form, so the data file and templates are ready. An
            // exception here ends the program before any window opens.
            Init();
            Application.Run(new FormModel());
        }

        /// <summary>
        /// 程序路径、数据文件与 SQL 模板
        /// </summary>
        public static void Init()
        {
            PubShare.AppPath = Path.GetDirectoryName(Application.ExecutablePath);
            // This needs AppPath, which is set on the line above.
            ExecuteData.Open(Path.Combine(PubShare.AppPath, PubShare.GetDataFileName()));
            PubShare.InitParaAndSqlTemp();
        }
    }
}
