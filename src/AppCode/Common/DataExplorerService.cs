/*
 * Moves records between the database and Excel .xls files. For export, ShowExplorerControl lays
 * out one checkbox per configured column. BeginImporter then fetches rows through NewService for
 * CreateExcel, which writes Sheet1 with display titles in row 0. For import, BeginImportData
 * empties t_qzn_dbtmp, and DataTableToDB reads Sheet1 over OLE DB, drops blank rows, maps headers
 * to field names and inserts each row into SQLite. The staged rows are then moved to the main
 * table and the staging table is emptied again. The importSQL field carries the column list from
 * DataTableToDB to InsertDataToSQLite.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Com.Server.AppCode.DAO;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.Server.AppCode.Rule;
using Com.TELMEBEX.AppCode.Common;
using ZedGraph;
using Com.Server.AppCode.Common;
using GemBox.ExcelLite;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;

namespace Com.TELMEBEX.AppCode.Common
{
    /// <summary>
    /// Inherits Function, JsonData, JsonCondition, ExecuteDatabase and SearchList from
    /// BusinessRule. Each server call here sets those three properties and then runs one of the two
    /// methods, so the properties keep the values of the last call.
    /// </summary>
    public class DataExplorerService : BusinessRule
    {
        /// <summary>
        /// Comma-separated column list for the INSERT into t_qzn_dbtmp. DataTableToDB rebuilds it
        /// before any row is inserted and InsertDataToSQLite reads it, so its column count has to
        /// match the number of values passed in.
        /// </summary>
        string importSQL = "Memberid,Seeid";

        #region    显示Excel导出的字段
        public DataExplorerService()
        { }

        #region    显示Excel导出的字段
        /// <summary>
        /// 显示Excel导出的字段
        /// </summary>
        public int ShowExplorerControl(string tbname, Panel frmPanel)
        {
            ColumnService columnService = new ColumnService();
            System.Data.DataTable dt = null;
            try
            {
                // Selects the column settings whose datatable equals tbname; each returned row
                // becomes one checkbox.
                string vwhere = "datatable='" + tbname + "'";
                dt = columnService.GetColumnList(vwhere);

                // Removes the checkboxes of an earlier call so that layouts for another table
                // don't stack.
                frmPanel.Controls.Clear();
                // Start point of the grid. If dt is null or empty these stay unchanged and the
                // method returns 15 + 45 = 60.
                int y = 15;
                int x = 30;
                if (dt != null)
                {
                    int index = -1;
                    int rows = 5;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Five checkboxes per row: every fifth column starts a new row at x = 30,
                        // and the others step 100 px right. Example: i = 7 gives index 1 and x =
                        // 30 + 2 × 100 = 230, so y = 15 + 1 × 30 = 45.
                        if (i % rows == 0)
                        {
                            index = index + 1;
                            x = 30;
                        }
                        else
                        {
                            x = x + 100;
                        }
                        y = 15 + (index * 30);
                        // The checkbox is named by mapfield and labelled with columnname, so its
                        // checked state is tied to the field name while the user sees the display
                        // name.
                        string columnname = dt.Rows[i]["columnName"].ToString();
                        string mapfield = dt.Rows[i]["mapfield"].ToString();
                        string enableimput = dt.Rows[i]["inputenable"].ToString();
                        // Each checkbox is wrapped in its own sub-panel, named panelname plus the
                        // row index and placed at (x, y) inside frmPanel.
                        WinControl.SetControl_Panel(frmPanel,
                            WinControl.SetControl_Panel("panelname" + i.ToString(),
                          WinControl.SetControl_CheckBox(mapfield, columnname, true, 4, 9)
                            , 100, 0, x, y));
                    }
                }

                // Returns the y of the last row plus 45, the height the grid needs; e.g. 7 columns
                // end on y = 45 and return 90.
                return y + 45;
            }
            catch (Exception ex)
            {
                // On failure the user gets a warning and the method falls through to return 0.
                MessageBox.Show("抱歉，显示导出字段时出错了! \r\n\r\n" + ex.Message, "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // dt is disposed on every path, including the return inside the try.
                if (dt != null)
                    dt.Dispose();
            }
            return 0;
        }
        #endregion

        #region    将资料导出成Excel文件
        /// <summary>
        /// 将资料导出成Excel文件
        /// </summary>
        public void BeginImporter(Panel frmPanel, string sFileName, string tbname, string selectField, string condition)
        {
            #region    得到Excel格式

            // An empty condition becomes 1=1, so every row is selected. condition must not be
            // null, since Length is read first.
            if (condition.Length <= 0)
                condition = "1=1";
            // With no selected fields, nothing is queried or written and no message is shown.
            if (selectField.Length > 0)
            {
                NewService newService = new NewService();
                // selectField and condition go to NewService.GetList unchanged. The returned
                // column names are later looked up as mapfields to build the headers.
                System.Data.DataTable dt = newService.GetList(selectField, condition);
                newService = null;
                try
                {
                    CreateExcel(dt, sFileName, tbname);
                }
                catch (System.IO.IOException ex) when (ex.GetType() == typeof(System.IO.IOException))
                {
                    // The filter matches IOException itself only, not subclasses such as
                    // FileNotFoundException, which reach the general handler below. That exact
                    // type is reported as the target file being in use.
                    MessageBox.Show("文档正在使用中，请关闭，再重试导出!", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("抱歉，资料导出时出错了! \r\n\r\n" + ex.Message, "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    // The table is disposed after the export whether or not CreateExcel succeeded.
                    dt.Dispose();
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Writes data to a new workbook at path: row 0 holds titles and data starts at row 1. The
        /// success message is shown only after SaveXls returns.
        /// </summary>
        private void CreateExcel(System.Data.DataTable data, string path, string tableName)
        {
            ExcelFile excelFile = new ExcelFile();
            ExcelWorksheet worksheet = excelFile.Worksheets.Add("Sheet1");

            int colCount;
            int rowCount;
            int col;

            colCount = data.Columns.Count;
            rowCount = data.Rows.Count;

            string columnTitle = null;
            ColumnService columnService = new ColumnService();
            for (col = 0; col < colCount; col++)
            {
                // Header text comes from one server lookup per column, treating the data column
                // name as a mapfield of tableName. A column with no mapping gets an empty header
                // cell.
                columnTitle = columnService.GetColumnName(data.Columns[col].ColumnName, tableName);
                worksheet.Cells[0, col].Value = columnTitle;
                Com.Server.AppCode.Common.CFileLog.DebugToLog("-- 导出字段：" + data.Columns[col].ColumnName + "   对应字段名称：" + columnTitle);
            }
            columnService = null;
            for (int row = 0; row < rowCount; row++)
            {
                for (col = 0; col < colCount; col++)
                {
                    Com.Server.AppCode.Common.CFileLog.DebugToLog("-- 导出值：" + data.Rows[row][col].ToString().Trim());
                    // Cells whose trimmed text is exactly True or False are written as the Chinese
                    // yes/no words. Everything else, including DBNull, which prints as empty, is
                    // written as trimmed text, so numbers and dates become strings.
                    if (data.Rows[row][col].ToString().Trim().Length > 0 && (data.Rows[row][col].ToString().Trim() == "True" || data.Rows[row][col].ToString().Trim() == "False"))
                    {
                        if (data.Rows[row][col].ToString().Trim() == "True")
                            worksheet.Cells[row + 1, col].Value = "是";
                        else
                            worksheet.Cells[row + 1, col].Value = "否";
                    }
                    else
                    {
                        worksheet.Cells[row + 1, col].Value = data.Rows[row][col].ToString().Trim();
                    }
                }
            }
            // SaveXls writes the .xls format that ExcelToDataTable reads back, and the sheet name
            // Sheet1 matches the one the import query expects.
            excelFile.SaveXls(path);

            MessageBox.Show("资料导出完成!", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region  导入资料
        /// <summary>
        /// Runs the whole import. Each step reports its own errors, so the method returns nothing;
        /// it stops early only when the file name is empty or staging fails.
        /// </summary>
        public void BeginImportData(string importFileName)
        {
            if (importFileName == null || importFileName.Length <= 0)
            {
                MessageBox.Show("请选择导入文件!", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            CFileLog.InfoToLog("==================  开始导入  ===================");
            NewEntity newEntity = new NewEntity();
            SysParamService syspara = new SysParamService();

            #region    先删除临时表中的数据
            // Empties the staging table first, because the later move and delete both use the
            // condition 1=1 and would otherwise carry leftover rows from an earlier run.
            this.DelDBTMPData("t_qzn_dbtmp", "1=1");
            CFileLog.InfoToLog("将数据导入到临时表");

            // On failure, the rows already staged are removed again so nothing partial reaches the
            // main table.
            if (!DataTableToDB(importFileName))
            {
                DelDBTMPData("t_qzn_dbtmp", "1=1");
                return;
            }
            CFileLog.InfoToLog("将数据导入到临时表完成\r\n");
            #endregion


            #region    将数据导入到主表
            CFileLog.InfoToLog("将数据导入到主表中");
            // Moves every staged row into the table named by PubShare.dtable; the staging table is
            // emptied right after.
            this.ImportTmpToMain(PubShare.dtable, "1=1");
            CFileLog.InfoToLog("将数据导入到主表中完成\r\n");

            this.DelDBTMPData("t_qzn_dbtmp", "1=1");
            CFileLog.InfoToLog("==================  导入完成  ===================\r\n");

            #endregion
        }
        #endregion

        #region   Excel导入资料
        /// <summary>
        /// Stages one Excel file. Returns false if the sheet can't be read, a header has no
        /// mapping, or an insert fails. Rows inserted before a failure stay in the staging table
        /// until the caller deletes them.
        /// </summary>
        private bool DataTableToDB(string excelPath)
        {
            CFileLog.DebugToLog("******************** DataTableToDB() 开始 ********************");
            ColumnService columnService = new ColumnService();
            SysParamService syspara = new SysParamService();


            string allPath = excelPath;
            // The path is split at the last backslash and the last dot; e.g. a path ending
            // \data\list.xls gives fileName list.xls and sheetName list. A name with no dot makes
            // LastIndexOf return -1, and Substring then throws.
            string fileName = allPath.Substring(allPath.LastIndexOf("\\") + 1);
            string sheetName = fileName.Substring(0, fileName.LastIndexOf("."));
            // A null result means the OLE DB read failed and the user has already been warned.
            System.Data.DataTable dtExcel = ExcelToDataTable(allPath, sheetName);
            if (dtExcel == null)
                return false;

            bool hasValue = false;

            #region    处理空行
            if (dtExcel != null && dtExcel.Rows.Count > 0)
            {
                CFileLog.DebugToLog("----------  未处理前 Execl数据--------------");
                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    for (int j = 0; j < dtExcel.Columns.Count; j++)
                    {
                        if (dtExcel.Rows[i][j].ToString() != null)
                            CFileLog.DebugToLog(string.Format("dtExcel.Rows[{0}][{1}].ToString()={2}", i.ToString(), j.ToString(), dtExcel.Rows[i][j].ToString()));
                    }
                    CFileLog.DebugToLog("");
                }
                CFileLog.DebugToLog("----------  未处理前 Execl数据--------------");

                // A row counts as blank when every cell is empty after trimming.
                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    hasValue = false;
                    for (int j = 0; j < dtExcel.Columns.Count; j++)
                    {
                        if (dtExcel.Rows[i][j].ToString() != null && dtExcel.Rows[i][j].ToString().Trim().Length > 0)
                        {
                            hasValue = true;
                            break;
                        }
                    }
                    if (!hasValue)
                    {
                        // Delete only marks the row; AcceptChanges removes it so later reads don't
                        // hit a deleted row. i-- re-checks the same index because the next row has
                        // moved into it.
                        dtExcel.Rows[i].Delete();
                        dtExcel.AcceptChanges();
                        i--;
                    }
                }
            }
            #endregion
            CFileLog.DebugToLog("----------  处理后 Execl数据--------------");
            for (int i = 0; i < dtExcel.Rows.Count; i++)
            {
                for (int j = 0; j < dtExcel.Columns.Count; j++)
                {
                    if (dtExcel.Rows[i][j].ToString() != null)
                        CFileLog.DebugToLog(string.Format("dtExcel.Rows[{0}][{1}].ToString()={2}", i.ToString(), j.ToString(), dtExcel.Rows[i][j].ToString()));
                }
                CFileLog.DebugToLog("");
            }
            CFileLog.DebugToLog("----------  处理后 Execl数据--------------");

            CFileLog.DebugToLog("Execl表格中共有字段" + dtExcel.Columns.Count.ToString() + " 个。数据" + dtExcel.Rows.Count.ToString() + " 行。\r\n");

            // With no rows left, importSQL keeps its old value and the insert loop below runs zero
            // times, so the method returns true.
            if (dtExcel != null && dtExcel.Rows.Count > 0)
            {
                // Five fixed columns come first, then one mapped field per Excel column in sheet
                // order. For example, headers mapping to CF01 and CF02 give
                // Memberid,Seeid,mainkey,username,Regdate,CF01,CF02.
                importSQL = "Memberid,Seeid,mainkey,username,Regdate";
                for (int i = 0; i < dtExcel.Columns.Count; i++)
                {
                    importSQL += ",";
                    //得到Execl的标题对应的映射字段
                    string mapfield = columnService.GetMapfield_FromDBName("columnname", dtExcel.Columns[i].ColumnName);

                    CFileLog.DebugToLog("dtExcel.Columns[" + i.ToString() + "].ColumnName=" + dtExcel.Columns[i].ColumnName);
                    // Each header is matched against columnname in NewService.dtNewColumn. A
                    // header with no match stops the import with a warning before any row is
                    // inserted.
                    if (mapfield != null && mapfield.Length > 0)
                    {                      
                            importSQL += columnService.GetMapfield_FromDBName("columnname", dtExcel.Columns[i].ColumnName);
                    }
                    else
                    {
                        MessageBox.Show("Execl表格中字段【" + dtExcel.Columns[i].ColumnName + "】无法与数据库中的配置对应。\r\n\r\n请检查您的Execl表格\r\n (1)是否与系统类目设置一致，包括类目名称一致和类目数量一致。\r\n (2)是否有多余的空格等字符或多余的单元格样式\r\n\r\n强烈建议使用Office Execl 2003以上版本进行表格处理，不要使用其他支持Execl的软件，如WPS等", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    
                }
            }

            CFileLog.DebugToLog("获取到的映射列为 ： " + importSQL.ToString());

            for (int k = 0; k < dtExcel.Rows.Count; k++)
            {
                // Values follow the importSQL order: member id, the date string plus row index k
                // for both Seeid and mainkey, user name, current time, then the cells. Appending k
                // gives each row of one run its own Seeid and mainkey while GetDateString returns
                // the same text.
                List<string> values = new List<string>();
                values.Add(PubShare.Memberid);
                values.Add(PubShare.GetDateString() + k);
                values.Add(PubShare.GetDateString() + k);
                values.Add(PubShare.UserName);
                values.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                for (int i = 0; i < dtExcel.Columns.Count; i++)
                {
                    if (dtExcel.Rows[k][i].ToString().Length <= 0)
                        values.Add("");
                    else
                        values.Add(dtExcel.Rows[k][i].ToString());
                }

                // Each row is a separate insert on its own connection, and the first failure ends
                // the loop.
                if (!InsertDataToSQLite(values))
                    return false;
            }
            return true;
        }
        #endregion

        #region 将Excel表格导出到 DataTable中

        /// <summary>
        /// Reads the worksheet named Sheet1 of an .xls file with the Jet 4.0 OLE DB provider.
        /// HDR=Yes makes the first row the column names, and IMEX=1 reads mixed-type columns as
        /// text.
        /// </summary>
        private DataTable ExcelToDataTable(String filePath, String sheetName)
        {
            String connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                                + filePath + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
            CFileLog.DebugToLog("ExcelToDataTable()  ==> " + connString);

            String selectSql = "select * from [Sheet1$]";
            DataSet dataSet = new DataSet();
            using (OleDbConnection conn = new OleDbConnection(connString))
            {
                try
                {
                    CFileLog.DebugToLog("ExcelToDataTable()  ==> conn.Open() ");
                    conn.Open();
                    OleDbDataAdapter adapter = new OleDbDataAdapter(selectSql, connString);
                    adapter.Fill(dataSet, "Sheet1$");
                }
                catch (Exception ex)
                {
                    CFileLog.DebugToLog("ExcelToDataTable()  异常 ==> " + ex.Message);
                    MessageBox.Show("抱歉，读取Excel文件时出错了! \r\n\r\n" + ex.Message, "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    conn.Close();
                }
            }
            // If Fill failed, the DataSet has no Sheet1$ table and the indexer returns null, which
            // DataTableToDB treats as failure.
            return dataSet.Tables["Sheet1$"];
        }
        #endregion

        #region    将数据插入临时数据库中的方法
        /// <summary>
        /// Inserts one row into t_qzn_dbtmp through ExecuteData.dbconnect. Returns true once
        /// ExecuteNonQuery completes, false after a warning on error, and false without a message
        /// when the connection string is empty.
        /// </summary>
        private bool InsertDataToSQLite(List<string> values)
        {

            CFileLog.InfoToLog("导入到库数据为 ： " + string.Join(",", values.ToArray()));
            String connectString = ExecuteData.dbconnect;

            if (connectString.Length > 0)
            {
                SQLiteConnection connection = new SQLiteConnection();
                try
                {
                    connection.ConnectionString = connectString;
                    connection.Open();
                    StringBuilder paramNames = new StringBuilder();
                    // One placeholder per value, @p0 to @pN-1. With 7 values the list is
                    // @p0,@p1,...,@p6, and the n-th placeholder lines up with the n-th name in
                    // importSQL.
                    for (int i = 0; i < values.Count; i++)
                    {
                        if (i > 0)
                            paramNames.Append(",");
                        paramNames.Append("@p" + i.ToString());
                    }
                    String insert = "INSERT INTO t_qzn_dbtmp (" + importSQL + ") VALUES (" + paramNames.ToString() + ")";
                    CFileLog.DebugToLog("InsertDataToSQLite() ===> " + insert);
                    SQLiteCommand cmd = new SQLiteCommand(insert, connection);
                    for (int i = 0; i < values.Count; i++)
                    {
                        // Values are bound as parameters, so cell text containing quotes or commas
                        // is stored as it is.
                        cmd.Parameters.AddWithValue("@p" + i.ToString(), values[i]);
                    }
                    int iLine = cmd.ExecuteNonQuery();
                    CFileLog.DebugToLog(String.Format("共导入{0}条数据到临时表", iLine.ToString()));
                    return true;
                }
                catch (System.Exception e)
                {
                    MessageBox.Show("抱歉，数据导入临时表时出错了! \r\n\r\n" + e.Message, "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    // The finally also runs after the return in the try, so the connection is
                    // closed on success and on error.
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
            return false;
        }
        #endregion

        #region

        /// <summary>
        /// Sends the member id as data and tbname as the vwhere condition, and reports success when
        /// ExecuteDatabase returns a positive count.
        /// </summary>
        private bool ImportSumData(string tbname)
        {
            this.Function = "KH0418";
            this.JsonData = "{'memberid':'" + PubShare.Memberid + "'}";
            this.JsonCondition = "{'vwhere':\"" + tbname + "\"}";
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }

        /// <summary>
        /// 标识重复
        /// </summary>
        ///<param name="vdata">更新数据</param>
        ///<param name="isrepeat">1返回重复 0 返回合法</param>
        private DataTable MarkRepeat(string vdata, string isrepeat)
        {
            this.Function = "KH0419";
            // vdata sits in double quotes inside the JSON, so single quotes in it don't end the
            // value.
            this.JsonData = "{" + string.Format("'vdata':\"{0}\"", vdata) + "}";
            this.JsonCondition = "{'isrepeat':'" + isrepeat + "'}";
            DataTable dataTable = this.SearchList();
            return dataTable;
        }

        private bool ExecuteMemberFunction()
        {
            this.Function = "KH0417";
            // Passes the current member id as both data and condition; true when the affected
            // count is positive.
            this.JsonData = "{'memberid':'" + PubShare.Memberid + "'}";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }



        /// <summary>
        /// 删除当前虚表中数据
        /// </summary>
        /// <returns>bool</returns>
        public bool delVirtualTabel()
        {
            // Same member-scoped pattern as ExecuteMemberFunction, under function KH0420.
            this.Function = "KH0420";
            this.JsonData = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }

        #endregion


        /// <summary>
        /// 删除临时表中的数据
        /// </summary>
        public bool DelDBTMPData(string vtable, string cond)
        {
            // BeginImportData calls this with cond 1=1, which matches every row of vtable. It
            // returns false when the server reports zero rows, so emptying an already empty table
            // also gives false.
            this.Function = "KH0704";
            this.JsonData = "{" + string.Format("'vtable':'{0}'", vtable) + "}";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
            int delState = this.ExecuteDatabase();
            return delState > 0;
        }

        /// <summary>
        /// 将临时表中的数据导入到主表中
        /// </summary>
        private bool ImportTmpToMain(string vtable, string cond)
        {
            // vtable is the destination table; BeginImportData passes PubShare.dtable with cond
            // 1=1.
            this.Function = "KH0705";
            this.JsonData = "{" + string.Format("'vtable':'{0}'", vtable) + "}";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }
    }
}
