using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Com.Server.AppCode.Rule
{
    /// <summary>
    /// SQL模板：程序目录下 sqltemp.xml 中每个功能编号（KH0701 等）对应的 SQL
    /// </summary>
    public class SqlTempRule
    {
        /// <summary>
        /// 功能编号 → SQL 模板
        /// </summary>
        public static Dictionary<string, string> SqlTemp = new Dictionary<string, string>();

        /// <summary>
        /// 读取 sqltemp.xml 中的全部模板
        /// </summary>
        public static void InitialSqlTemp()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqltemp.xml"));
            // The templates are collected apart and swapped in at the end, so a missing or
            // malformed file throws and leaves the previous set in place.
            Dictionary<string, string> temps = new Dictionary<string, string>();
            foreach (XmlElement e in doc.SelectNodes("/sqltemp/sql"))
            {
                // A repeated code keeps the last one.
                temps[e.GetAttribute("code")] = e.InnerText.Trim();
            }
            SqlTemp = temps;
        }
    }
}
