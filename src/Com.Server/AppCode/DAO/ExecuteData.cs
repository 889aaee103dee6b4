using System;
using System.Data.SQLite;
using System.IO;

namespace Com.Server.AppCode.DAO
{
    /// <summary>
    /// 程序的 SQLite 数据库
    /// </summary>
    public class ExecuteData
    {
        /// <summary>
        /// 数据库连接串
        /// </summary>
        public static string dbconnect = "";

        /// <summary>
        /// 打开数据文件；文件不存在时用程序目录下的 schema.sql 建库（表结构和初始数据）
        /// </summary>
        /// <param name="dataFile">数据文件，相对路径按程序目录算</param>
        public static void Open(string dataFile)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile);
            // Checked before any connection opens, because opening SQLite on a missing path
            // creates an empty file and the schema would then never run.
            bool isNew = !File.Exists(file);
            dbconnect = "Data Source=" + file;
            if (isNew)
            {
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
                using (SQLiteConnection conn = new SQLiteConnection(dbconnect))
                {
                    conn.Open();
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    using (SQLiteCommand cmd = new SQLiteCommand(script, conn, tran))
                    {
                        // The whole script runs as one command in one transaction, so a failing
                        // statement commits none of it.
                        cmd.ExecuteNonQuery();
                        tran.Commit();
                    }
                }
            }
        }
    }
}
