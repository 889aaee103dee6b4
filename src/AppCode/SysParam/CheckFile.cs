using System.Data.OleDb;
namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 验证文件是否完整
    /// </summary>
    public class CheckFile
    {
        /// <summary>
        /// 系统文件错误信息
        /// </summary>
        public static string ErrorFile = "";
        /// <summary>
        /// 检查文件名
        /// </summary>
        /// <param name="filelist"></param>
        /// <returns></returns>
        static private bool CheckFileName(string filelist)
        {
            return true;
        }
        /// <summary>
        /// ErrorFile is public and static, so one message is shared by every caller in the process
        /// and keeps its last value between calls.
        /// </summary>
        public static bool CheckSystemFiles()
        {
            return true;
        }
    }
}
