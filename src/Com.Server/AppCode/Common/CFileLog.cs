using System;
using System.IO;

namespace Com.Server.AppCode.Common
{
    /// <summary>
    /// 日志：追加到程序目录下的 log.txt
    /// </summary>
    public class CFileLog
    {
        public static void DebugToLog(string message) { WriteLog("DEBUG", message); }
        public static void InfoToLog(string message) { WriteLog("INFO", message); }
        public static void ExceptionToLog(string message) { WriteLog("ERROR", message); }

        private static void WriteLog(string level, string message)
        {
            try
            {
                // The path is tied to the program directory, not the working directory; an
                // IOException is dropped so logging does not break the caller.
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + message + Environment.NewLine);
            }
            catch (IOException) { }
        }
    }
}
