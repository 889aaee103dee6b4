using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Com.Server.AppCode.Common;
using Com.Server.AppCode.DAO;

namespace Com.Server.AppCode.Rule
{
    /// <summary>
    /// 业务规则基类：按功能编号 Function 取 sqltemp.xml 中的模板，
    /// 用 JsonData / JsonCondition 的值执行
    /// </summary>
    public class BusinessRule
    {
        /// <summary>
        /// 功能编号，如 KH0701
        /// </summary>
        public string Function { get; set; }

        /// <summary>
        /// 数据，如 {'vtable':'t_kh_cf','vdata':"tid,CF01"}
        /// </summary>
        public string JsonData { get; set; }

        /// <summary>
        /// 条件，如 {'vwhere':"tid=1"}
        /// </summary>
        public string JsonCondition { get; set; }

        /// <summary>
        /// 页码（从1开始）
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 每页行数，0 不分页
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 最近一次查询符合条件的总行数
        /// </summary>
        public static int RecordCount = 0;

        //模板中的记号：{名称}、{set:不写的键}、{insert:不写的键}、@名称（条件优先）、:名称（只取数据）
        private static Regex token = new Regex(@"\{(\w+)(?::([\w,]+))?\}|([@:])([A-Za-z_]\w*)");

        /// <summary>
        /// 查询，返回数据表；出错时返回空表
        /// </summary>
        public DataTable SearchList()
        {
            DataTable dt = new DataTable();
            // RecordCount is static and shared by every instance, so it is reset first and
            // describes only the latest call.
            RecordCount = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ExecuteData.dbconnect))
                {
                    conn.Open();
                    List<SQLiteCommand> cmds = BuildCommands(conn);
                    // Statements before the last run only for their effects; the last one's rows
                    // are returned. A template with no statements makes the index -1, which throws
                    // into the empty-table path.
                    for (int i = 0; i < cmds.Count - 1; i++)
                    {
                        cmds[i].ExecuteNonQuery();
                    }
                    SQLiteCommand cmd = cmds[cmds.Count - 1];
                    // {page} is the marker BuildCommands leaves; it is removed even when paging is
                    // off so SQLite never sees it.
                    bool paged = cmd.CommandText.Contains("{page}") && this.PageSize > 0;
                    string sql = cmd.CommandText.Replace("{page}", "");
                    cmd.CommandText = sql;
                    if (paged)
                    {
                        //先数总行数，再取该页
                        cmd.CommandText = "select count(*) from (" + sql + ")";
                        // Counting over the query as a subquery gives all matching rows, not just
                        // one page.
                        RecordCount = Convert.ToInt32(cmd.ExecuteScalar());
                        int page = this.Page < 1 ? 1 : this.Page;
                        // A page below 1 counts as 1; e.g. Page 3, PageSize 20 gives limit 20
                        // offset 40.
                        cmd.CommandText = sql + " limit " + this.PageSize + " offset " + (page - 1) * this.PageSize;
                        // Later calls on the same object return all rows unless PageSize is set
                        // again.
                        this.PageSize = 0;   //分页只对本次查询有效
                    }
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                    if (!paged)
                    {
                        // Without paging the total is just the rows returned.
                        RecordCount = dt.Rows.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                CFileLog.ExceptionToLog("SearchList " + this.Function + ": " + ex.Message);
                // A new table drops any rows Fill added before the error.
                dt = new DataTable();
                RecordCount = 0;
            }
            return dt;
        }

        /// <summary>
        /// 执行增删改，返回影响行数；出错时返回 -1
        /// </summary>
        public int ExecuteDatabase()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ExecuteData.dbconnect))
                {
                    conn.Open();
                    // Disposing the transaction without Commit rolls back, so if any statement
                    // throws none of them are kept.
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        int rows = 0;
                        foreach (SQLiteCommand cmd in BuildCommands(conn))
                        {
                            cmd.Transaction = tran;
                            // Counts are summed across all statements of the template.
                            rows += cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                        return rows;
                    }
                }
            }
            catch (Exception ex)
            {
                CFileLog.ExceptionToLog("ExecuteDatabase " + this.Function + ": " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 实体的公共属性转成 json（单引号）；值为 null 的属性不输出
        /// </summary>
        public string ObjectToJson(object obj)
        {
            StringBuilder sb = new StringBuilder();
            foreach (PropertyInfo p in obj.GetType().GetProperties())
            {
                // Write-only properties and indexers are skipped because they cannot be read
                // without arguments.
                if (!p.CanRead || p.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                object v = p.GetValue(obj, null);
                if (v == null)
                {
                    continue;
                }
                string s;
                if (v is DateTime)
                {
                    // Fixed format, so dates come out the same under any culture.
                    s = ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (v is ICollection)
                {
                    List<string> items = new List<string>();
                    foreach (object o in (ICollection)v)
                    {
                        items.Add(Convert.ToString(o));
                    }
                    // A collection becomes one value joined by ';'; an empty one gives ''.
                    s = string.Join(";", items.ToArray());
                }
                else
                {
                    s = v.ToString();
                }
                // e.g. Name "A" and Age 3 give {'Name':'A','Age':'3'}, the single-quote form
                // ParseJson reads.
                sb.Append(sb.Length > 0 ? "," : "").Append("'").Append(p.Name).Append("':'").Append(s).Append("'");
            }
            return "{" + sb.ToString() + "}";
        }

        /// <summary>
        /// 取第一行第一列的值，没有时返回 ""
        /// </summary>
        /// <param name="field">字段（可以是表达式）</param>
        /// <param name="table">表名</param>
        /// <param name="where">条件</param>
        public string GetInfo(string field, string table, string where)
        {
            // An empty condition becomes 1=1, so the value comes from the first row of the table.
            if (where == null || where.Trim().Length == 0)
            {
                where = "1=1";
            }
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ExecuteData.dbconnect))
                {
                    conn.Open();
                    // Field, table and condition go into the text as given, after #...# dates are
                    // rewritten.
                    SQLiteCommand cmd = new SQLiteCommand(AccessDate("select " + field + " from " + table + " where " + where), conn);
                    object v = cmd.ExecuteScalar();
                    // No row and a NULL value both give "".
                    return (v == null || v == DBNull.Value) ? "" : v.ToString();
                }
            }
            catch (Exception ex)
            {
                CFileLog.ExceptionToLog("GetInfo: " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 按模板生成命令：模板中以 ; 分开的每一句一条命令
        /// </summary>
        private List<SQLiteCommand> BuildCommands(SQLiteConnection conn)
        {
            // Templates are loaded on first use.
            if (SqlTempRule.SqlTemp.Count == 0)
            {
                SqlTempRule.InitialSqlTemp();
            }
            string temp;
            if (this.Function == null || !SqlTempRule.SqlTemp.TryGetValue(this.Function, out temp))
            {
                // Callers catch this and return an empty table or -1.
                throw new Exception("没有功能编号 " + this.Function + " 的模板");
            }
            List<KeyValuePair<string, string>> data = ParseJson(this.JsonData);
            List<KeyValuePair<string, string>> cond = ParseJson(this.JsonCondition);
            List<SQLiteCommand> cmds = new List<SQLiteCommand>();
            // Split on every ';' as plain text, so each piece must be a whole statement; empty
            // pieces are skipped.
            foreach (string part in temp.Split(';'))
            {
                if (part.Trim().Length == 0)
                {
                    continue;
                }
                SQLiteCommand cmd = new SQLiteCommand(conn);
                StringBuilder sb = new StringBuilder();
                int last = 0;
                foreach (Match m in token.Matches(part))
                {
                    // Text between tokens is copied unchanged.
                    sb.Append(part, last, m.Index - last);
                    last = m.Index + m.Length;
                    if (m.Groups[3].Success)
                    {
                        //参数：@名称 先取条件再取数据，:名称 只取数据
                        string name = m.Groups[4].Value;
                        // A key found in neither list gives a NULL parameter.
                        string value = m.Groups[3].Value == "@" ? Find(cond, data, name) : Find(data, null, name);
                        sb.Append(AddParam(cmd, value));
                        continue;
                    }
                    string key = m.Groups[1].Value.ToLower();
                    if (key == "vwhere")
                    {
                        string vwhere = Find(cond, data, "vwhere");
                        // vwhere is read from the condition first and inserted as SQL text; empty
                        // becomes 1=1.
                        sb.Append(vwhere == null || vwhere.Trim().Length == 0 ? "1=1" : AccessDate(vwhere));
                    }
                    else if (key == "vdata")
                    {
                        string vdata = Find(data, cond, "vdata");
                        // vdata is read from the data first; empty selects all columns.
                        sb.Append(vdata == null || vdata.Trim().Length == 0 ? "*" : AccessDate(vdata));
                    }
                    else if (key == "page")
                    {
                        // Kept as a marker; SearchList strips it and decides on paging.
                        sb.Append("{page}");
                    }
                    else if (key == "set" || key == "insert")
                    {
                        //数据中不为 null 且是表中字段的键
                        Match t = Regex.Match(sb.ToString(), @"(?:into|update)\s+(\w+)", RegexOptions.IgnoreCase);
                        // The table is the first word after into or update already written, so the
                        // token must follow the table name; e.g. "insert into t_kh_cf
                        // {insert:tid}" reads the columns of t_kh_cf.
                        List<string> columns = TableColumns(conn, t.Groups[1].Value);
                        // Skip names are compared lower-cased; with no list the split gives one
                        // empty name, which matches no column.
                        List<string> skip = new List<string>(m.Groups[2].Value.ToLower().Split(','));
                        List<string> names = new List<string>();
                        List<string> values = new List<string>();
                        foreach (KeyValuePair<string, string> kv in data)
                        {
                            string col = columns.Find(c => c.Equals(kv.Key, StringComparison.OrdinalIgnoreCase));
                            // Keys map to real columns ignoring case and use the column's own
                            // spelling; null values, unknown keys, skipped columns and repeats of
                            // a column are left out.
                            if (kv.Value == null || col == null || skip.Contains(col.ToLower()) || names.Contains(col))
                            {
                                continue;
                            }
                            names.Add(col);
                            values.Add(AddParam(cmd, kv.Value));
                        }
                        if (key == "insert")
                        {
                            // e.g. names a,b give "(a,b) select @p0,@p1".
                            sb.Append("(" + string.Join(",", names.ToArray()) + ") select " + string.Join(",", values.ToArray()));
                        }
                        else
                        {
                            for (int i = 0; i < names.Count; i++)
                            {
                                // e.g. "a=@p0, b=@p1".
                                sb.Append((i > 0 ? ", " : "") + names[i] + "=" + values[i]);
                            }
                        }
                    }
                    else
                    {
                        //表名、字段名
                        string name = Find(cond, data, key);
                        // Names go into the SQL text unquoted, so only word characters are
                        // accepted; a missing name also throws.
                        if (name == null || !Regex.IsMatch(name, @"^\w+$"))
                        {
                            throw new Exception("名称无效: " + key + "=" + name);
                        }
                        sb.Append(name);
                    }
                }
                // Text after the last token.
                sb.Append(part.Substring(last));
                cmd.CommandText = sb.ToString().Trim();
                cmds.Add(cmd);
            }
            return cmds;
        }

        private static string AddParam(SQLiteCommand cmd, string value)
        {
            // Numbering restarts for each command: @p0, @p1 and so on.
            string name = "@p" + cmd.Parameters.Count;
            cmd.Parameters.AddWithValue(name, value == null ? (object)DBNull.Value : value);
            return name;
        }

        private static List<string> TableColumns(SQLiteConnection conn, string table)
        {
            List<string> columns = new List<string>();
            SQLiteCommand cmd = new SQLiteCommand("pragma table_info(" + table + ")", conn);
            using (SQLiteDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    columns.Add(dr["name"].ToString());
                }
            }
            return columns;
        }

        //按键名（不分大小写）取值，先 first 后 second
        private static string Find(List<KeyValuePair<string, string>> first, List<KeyValuePair<string, string>> second, string key)
        {
            foreach (KeyValuePair<string, string> kv in first)
            {
                if (kv.Key.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    return kv.Value;
                }
            }
            // The second list gets no fallback of its own; within a list the first matching key
            // wins.
            return second == null ? null : Find(second, null, key);
        }

        //值的结束引号：后面是 } 结尾，或是 , 加下一个键
        private static Regex valueEnd = new Regex(@"\G\s*(?:\}\s*$|,\s*['""]?\w+['""]?\s*:)");

        /// <summary>
        /// 宽松的 json 解析：单引号或双引号，键可不加引号，值不转义；null 值为 null
        /// </summary>
        public static List<KeyValuePair<string, string>> ParseJson(string json)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            // Null input gives an empty list, so every key counts as missing.
            if (json == null)
            {
                return list;
            }
            string s = json.Trim();
            // The opening brace is optional.
            int i = s.StartsWith("{") ? 1 : 0;
            while (i < s.Length)
            {
                while (i < s.Length && (char.IsWhiteSpace(s[i]) || s[i] == ','))
                {
                    i++;
                }
                if (i >= s.Length || s[i] == '}')
                {
                    break;
                }
                //键
                string key;
                if (s[i] == '\'' || s[i] == '"')
                {
                    // A quoted key ends at the next same quote; there is no escaping.
                    int j = s.IndexOf(s[i], i + 1);
                    if (j < 0)
                    {
                        break;
                    }
                    key = s.Substring(i + 1, j - i - 1);
                    // The colon must follow the closing quote; if none is left, i becomes -1 and
                    // parsing stops below.
                    i = s.IndexOf(':', j);
                }
                else
                {
                    int j = s.IndexOf(':', i);
                    if (j < 0)
                    {
                        break;
                    }
                    key = s.Substring(i, j - i).Trim();
                    i = j;
                }
                if (i < 0)
                {
                    break;
                }
                i++;
                while (i < s.Length && char.IsWhiteSpace(s[i]))
                {
                    i++;
                }
                //值
                string value = null;
                if (i < s.Length && (s[i] == '\'' || s[i] == '"'))
                {
                    char q = s[i];
                    int end = -1;
                    for (int j = i + 1; j < s.Length; j++)
                    {
                        // A quote ends the value only when '}' at the end of text, or ',' and a
                        // key with ':', follows it, so inner quotes survive: {'vwhere':'name='a''}
                        // gives name='a'.
                        if (s[j] == q && valueEnd.IsMatch(s, j + 1))
                        {
                            end = j;
                            break;
                        }
                    }
                    if (end < 0)
                    {
                        // Otherwise the last quote of the same kind ends it, or the end of text if
                        // there is none after the opening one.
                        end = s.LastIndexOf(q);
                        if (end <= i)
                        {
                            end = s.Length;
                        }
                    }
                    value = s.Substring(i + 1, end - i - 1);
                    i = end + 1;
                }
                else
                {
                    int j = i;
                    while (j < s.Length && s[j] != ',' && s[j] != '}')
                    {
                        j++;
                    }
                    // An unquoted value stops at the next ',' or '}'; only an unquoted null
                    // becomes null, while 'null' stays text.
                    value = s.Substring(i, j - i).Trim();
                    if (value == "null")
                    {
                        value = null;
                    }
                    i = j;
                }
                // Duplicate keys are all kept in order; Find uses the first.
                list.Add(new KeyValuePair<string, string>(key, value));
            }
            return list;
        }

        /// <summary>
        /// Access 的日期写法 #...#（引号外）改成 '...'
        /// </summary>
        public static string AccessDate(string sql)
        {
            StringBuilder sb = new StringBuilder(sql);
            bool inQuote = false;
            for (int i = 0; i < sb.Length; i++)
            {
                // Single quotes are tracked so a # inside a string literal is left alone.
                if (sb[i] == '\'')
                {
                    inQuote = !inQuote;
                }
                else if (sb[i] == '#' && !inQuote)
                {
                    // The closing # is looked up in the original text; positions still match
                    // because each change swaps one character for one. e.g. #x# becomes 'x'.
                    int j = sql.IndexOf('#', i + 1);
                    if (j < 0)
                    {
                        // An unmatched # is left as is.
                        break;
                    }
                    sb[i] = '\'';
                    sb[j] = '\'';
                    // Characters between the marks are skipped, so a quote among them does not
                    // change the quote state.
                    i = j;
                }
            }
            return sb.ToString();
        }
    }
}
