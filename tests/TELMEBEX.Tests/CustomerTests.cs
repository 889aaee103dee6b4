using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Com.Server.AppCode.DAO;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.Customer;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.Static;
using Com.TELMEBEX.AppCode.SysParam;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using ZedGraph;

namespace TELMEBEX.Tests
{
    /// <summary>
    /// Customers (CFService), the Excel export and import (DataExplorerService), statistics and charts (CStatic).
    /// </summary>
    public class CustomerTests
    {
        /// <summary>
        /// Each test starts from a fresh database and resets the statics the services read and
        /// write (table, user, current tid and seeid, page), because statics carry over from one
        /// test to the next.
        /// </summary>
        public CustomerTests()
        {
            TestSupport.FreshDatabase();
            PubShare.dtable = "t_kh_cf";
            PubShare.UserName = "zhang";
            CFService.cf_tid = "0";
            CFService.cf_seeid = "";
            CFService.sqldata_long = "";
            WinControl.page = 1;
        }

        /// <summary>
        /// Takes name/value pairs, so an odd number of arguments fails at pairs[i + 1].
        /// </summary>
        private static List<ColumnEntity> Fields(params string[] pairs)
        {
            List<ColumnEntity> list = new List<ColumnEntity>();
            for (int i = 0; i < pairs.Length; i += 2)
                list.Add(new ColumnEntity { ColumnName = pairs[i], ColumnValue = pairs[i + 1] });
            return list;
        }

        // Adds a customer as the customer screen saves it; returns its seeid.
        private static string Add(params string[] pairs)
        {
            // ExecuteCFEntity leaves the new row's seeid in the static cf_seeid, so it is read at
            // once, before the next add overwrites it.
            Assert.True(new CFService().ExecuteCFEntity(Fields(pairs), "", "add"));
            return CFService.cf_seeid;
        }

        private static DataRow Row(string where)
        {
            // Throws if no row matches, so each caller also asserts that the row exists.
            return new CFService().GetCFs(where).Rows[0];
        }

        private static Form Host(params Control[] controls)
        {
            // The form is shown so the controls are created and Visible reports what the code set.
            // Callers dispose it through using.
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            return form;
        }

        private static string Temp(string name)
        {
            string file = Path.Combine(Path.GetTempPath(), "telmebex-" + name + ".xls");
            // Removes a file left by an earlier run, so reads and the File.Exists check see only
            // this run's output.
            File.Delete(file);
            return file;
        }

        private static ISheet ReadXls(string file)
        {
            using (FileStream fs = File.OpenRead(file))
                return new HSSFWorkbook(fs).GetSheet("Sheet1");
        }

        private static string[] RowText(ISheet sheet, int r, int count)
        {
            // GetCell gives null for a cell that was never written, so a matching "" also proves
            // the export wrote empty cells.
            return Enumerable.Range(0, count).Select(c => sheet.GetRow(r).GetCell(c).StringCellValue).ToArray();
        }

        [Fact]
        public void CustomerAddedThenUpdatedFromFieldList()
        {
            // The ASCII comma and 、 in CF05 are both stored as the full-width comma, and <br> in
            // the other-thing text is stored as CRLF.
            Assert.True(new CFService().ExecuteCFEntity(Fields("CF01", "张三", "CF05", "12345,678、9", "CF06", "13800138000", "CF13", "TRUE"), "其他<br>事项", "add"));
            DataRow added = Row("seeid='" + CFService.cf_seeid + "'");
            Assert.Equal("张三", added["CF01"]);
            Assert.Equal("12345，678，9", added["CF05"]);
            Assert.Equal("TRUE", added["CF13"]);
            Assert.Equal("其他\r\n事项", added["otherthing"]);
            Assert.Equal("zhang", added["username"]);
            Assert.Equal("1000", added["memberid"]);
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", added["remark"].ToString());

            // An update targets the row in the static cf_tid, not a row named among the fields.
            CFService.cf_tid = added["tid"].ToString();
            Assert.True(new CFService().ExecuteCFEntity(Fields("CF01", "张三丰"), "新事项", "update"));
            DataRow updated = Row("tid=" + CFService.cf_tid);
            Assert.Equal("张三丰", updated["CF01"]);
            Assert.Equal("12345，678，9", updated["CF05"]);   // not on the form: kept
            Assert.Equal("False", updated["CF13"]);           // 数据状态 is False unless given as true
            Assert.Equal("新事项", updated["otherthing"]);
            Assert.Equal(added["seeid"], updated["seeid"]);
            Assert.Equal(added["mainkey"], updated["mainkey"]);
            Assert.Equal("zhang", updated["username"]);
        }

        [Fact]
        public void CustomerWithBadQQOrShortPhoneIsNotSaved()
        {
            new NewService().GetAllFields();
            List<string> messages = TestSupport.AnswerMessageBoxes("OK", delegate
            {
                Assert.False(new CFService().ExecuteCFEntity(Fields("CF01", "甲", "CF05", "12a"), "", "add"));
                Assert.False(new CFService().ExecuteCFEntity(Fields("CF01", "乙", "CF06", "1234"), "", "add"));
                // An empty field list is refused without a message box, since only two messages
                // are expected.
                Assert.False(new CFService().ExecuteCFEntity(Fields(), "", "add"));
            });
            Assert.Equal(new[] { "QQ号码必须是数字，多个QQ号码用逗号隔开！", "联系电话必须是不少于五位的数字！" }, messages);
            Assert.Equal("0", new CFService().GetCounts(""));
        }

        [Fact]
        public void CustomersListedPagedAndCounted()
        {
            // Phones are "5550" plus two digits, e.g. i = 3 gives "555003".
            for (int i = 1; i <= 20; i++)
                Add("CF01", "客户" + i, "CF06", "5550" + i.ToString("00"));
            CFService service = new CFService();
            string fields = service.GetAllFields();
            Assert.Equal("tid,remark,memberid,mainkey,seeid,CF01,CF05,CF06,CF07,CF10", fields);

            // Pages hold 18 rows, so page 2 of 20 holds 客户19 and 客户20. pageflag is set back to 0
            // once used.
            CFService.pageflag = 1;
            WinControl.page = 2;
            DataTable page2 = service.GetCustomerList_SelectCondition(fields, "CF01 like '客户%'");
            Assert.Equal(2, page2.Rows.Count);
            Assert.Equal(20, WinControl.recordCount);
            Assert.Equal("客户19", page2.Rows[0]["CF01"]);
            Assert.Equal(0, CFService.pageflag);

            // An empty field list still returns CF06 and sets recordCount to the 1 match.
            DataTable one = service.GetCustomerList_SelectCondition("", "CF01='客户3'");
            Assert.Equal("555003", one.Rows[0]["CF06"]);
            Assert.Equal(1, WinControl.recordCount);
            // 客户1 and 客户10 to 客户19 make 11. Counts come back as strings.
            Assert.Equal("11", service.GetCounts("CF01 like '客户1%'"));
            Assert.Equal("555007", service.GetCustField("CF06", "CF01='客户7'"));
            Assert.Equal(20, service.GetNeedCFList("", "").Rows.Count);
            Assert.Single(service.GetRemark_ExploreList("CF01='客户5'").Rows);
        }

        [Fact]
        public void CustomersDeletedOneSeveralAndAll()
        {
            string[] seeids = { Add("CF01", "甲"), Add("CF01", "乙"), Add("CF01", "丙"), Add("CF01", "丁") };
            CFService service = new CFService();
            Assert.True(service.deleteCustomer(seeids[0]));
            // Several customers are deleted by a list of quoted seeids joined by commas.
            Assert.True(service.deleteCustomerList("'" + seeids[1] + "','" + seeids[2] + "'"));
            Assert.Equal("1", service.GetCounts(""));
            Assert.Equal("丁", service.GetCustField("CF01", "1=1"));
            Assert.True(service.ClearCustomer());
            Assert.Equal("0", service.GetCounts(""));
            // Clearing a table that is already empty reports false.
            Assert.False(service.ClearCustomer());
        }

        [Fact]
        public void OtherThingsAddedUpdatedAndDeleted()
        {
            string seeid = Add("CF01", "甲");
            CFService service = new CFService();
            Assert.True(service.AddOtherthing(new CFEntity { Seeid = seeid, Otherthing = "回访<br>一次" }));
            Assert.Equal("回访\r\n一次", service.GetOtherthing());
            Assert.True(service.updateOtherthing(new CFEntity { Otherthing = "已签约" }, seeid));
            Assert.Equal("已签约", service.GetOtherthing());
            // Deleting the other-thing text leaves the customer row in place.
            Assert.True(service.DeleteOtherthing("seeid='" + seeid + "'"));
            Assert.Equal("", service.GetOtherthing());
            Assert.Equal("甲", service.GetCustField("CF01", "seeid='" + seeid + "'"));
        }

        [Fact]
        public void RepeatedPhonesMarkedAndListed()
        {
            Add("CF01", "甲", "CF06", "88888");
            Add("CF01", "乙", "CF06", "88888");
            Add("CF01", "丙", "CF06", "99999");
            CFService service = new CFService();
            // Rows matching the where are marked as repeats. GetRepeatCusts then lists marked
            // ("1") or unmarked ("0") rows.
            Assert.True(service.UpdateRepeat("CF06 in (select CF06 from t_kh_cf group by CF06 having count(*)>1)"));
            Assert.Equal(new[] { "甲", "乙" }, service.GetRepeatCusts("CF01", "1").Rows.Cast<DataRow>().Select(r => r["CF01"].ToString()));
            Assert.Equal(new[] { "丙" }, service.GetRepeatCusts("CF01", "0").Rows.Cast<DataRow>().Select(r => r["CF01"].ToString()));
        }

        [Fact]
        public void FieldPanelsBuiltFromFieldSetup()
        {
            string seeid = Add("CF01", "张三", "CF07", "女", "CF06", "66666");
            CFService service = new CFService();
            service.GetAllFields();
            DataTable data = service.GetCFs("seeid='" + seeid + "'");
            Panel explorer = new Panel(), title = new Panel(), value = new Panel(), search = new Panel();
            GroupBox input = new GroupBox();
            using (Host(explorer, title, value, search, input))
            {
                Assert.True(service.ShowExplorerControl(explorer) > 0);
                Assert.True(((CheckBox)explorer.Controls.Find("CF07", true)[0]).Checked);
                Assert.Equal("性别", explorer.Controls.Find("CF07", true)[0].Text);

                service.ShowCustomerInfo(title, value, data, true, new ToolTip());
                // The index suffix follows the field order CF01, CF05, CF06, CF07, so 3 is 性别 and
                // 2 is 联系电话.
                Assert.Equal("性别：", title.Controls.Find("titlename3", true)[0].Text);
                Assert.Equal("女", value.Controls.Find("labelname3", true)[0].Text);
                Assert.Equal("66666", value.Controls.Find("labelname2", true)[0].Text);

                service.BindControl(input, data);
                Assert.Equal("女", input.Controls.Find("CF07", true)[0].Text);
                Assert.Equal("张三", input.Controls.Find("CF01", true)[0].Text);
                Assert.Equal("客户名称(必填): ", input.Controls.Find("labelname0", true)[0].Text);

                service.BindSearchControl(search);
                // Only the search-enabled fields get a search control.
                Assert.Equal(new[] { "CF01", "CF05", "CF06" },
                    new[] { "CF01", "CF05", "CF06", "CF07", "CF10" }.Where(m => search.Controls.Find(m, true).Length == 1));
            }
        }

        [Fact]
        public void ChosenFieldsExportedToXlsWithSetupHeadersAndYesNo()
        {
            // The new field 数据状态 takes slot CF13, so its header can appear in the export.
            ColumnService.mapfieldNew = "CF13";
            Assert.True(new ColumnService().AddColumn(new ColumnEntity { ColumnName = "数据状态", ColumnValue = "" }));
            Add("CF01", "张三", "CF07", "男", "CF13", "True");
            Add("CF01", "李四", "CF07", "女");
            DataExplorerService des = new DataExplorerService();
            Panel panel = new Panel();
            string file = Temp("module");
            List<string> messages;
            using (Host(panel))
            {
                des.ShowExplorerControl("t_kh_cf", panel);
                ((CheckBox)panel.Controls.Find("CF05", true)[0]).Checked = false;
                string fields = string.Join(",", new[] { "CF01", "CF05", "CF06", "CF07", "CF10", "CF13" }
                    .Where(m => ((CheckBox)panel.Controls.Find(m, true)[0]).Checked));
                // CF05 is unticked, so five fields go out. The export is run by BeginImporter.
                messages = TestSupport.AnswerMessageBoxes("OK", () => des.BeginImporter(panel, file, "t_kh_cf", fields, ""));
            }
            Assert.Equal(new[] { "资料导出完成!" }, messages);
            ISheet sheet = ReadXls(file);
            // LastRowNum is zero-based, so 2 means a header row plus two data rows.
            Assert.Equal(2, sheet.LastRowNum);
            Assert.Equal(new[] { "客户名称", "联系电话", "性别", "生日", "数据状态" }, RowText(sheet, 0, 5));
            // CF13 "True" is written as 是, and a row without it as 否.
            Assert.Equal(new[] { "张三", "", "男", "", "是" }, RowText(sheet, 1, 5));
            Assert.Equal(new[] { "李四", "", "女", "", "否" }, RowText(sheet, 2, 5));
        }

        [Fact]
        public void CustomerListExportedToXls()
        {
            Add("CF01", "张三", "CF13", "True");
            DataTable dt = new CFService().GetCustomerList_SelectCondition("CF01,CF13,seeid", "");
            string file = Temp("customers");
            // Header texts are given in the same order as the table's columns.
            new CFService().DataExport_ToExcel(dt, file, new List<string> { "客户名称", "数据状态", "编号" });
            ISheet sheet = ReadXls(file);
            Assert.Equal(new[] { "客户名称", "数据状态", "编号" }, RowText(sheet, 0, 3));
            Assert.Equal(new[] { "张三", "是", dt.Rows[0]["seeid"].ToString() }, RowText(sheet, 1, 3));
            ICellStyle head = sheet.GetRow(0).GetCell(0).CellStyle;
            // FontHeight is in twentieths of a point: 240 is 12 pt.
            Assert.Equal(240, head.GetFont(sheet.Workbook).FontHeight);
            Assert.Equal(NPOI.SS.UserModel.HorizontalAlignment.Center, sheet.GetRow(1).GetCell(0).CellStyle.Alignment);
            Assert.True(sheet.GetRow(1).GetCell(0).CellStyle.WrapText);
        }

        [Fact]
        public void ExportRefusesNoDataAndMoreThan65536Rows()
        {
            string file = Temp("refused");
            DataTable big = new DataTable();
            big.Columns.Add("CF01");
            // i from 0 to 65536 makes 65537 rows, more than the 65536 rows an .xls sheet holds.
            for (int i = 0; i <= 65536; i++) big.Rows.Add("x");
            List<string> texts = new List<string> { "客户名称" };
            List<string> messages = TestSupport.AnswerMessageBoxes("OK", delegate
            {
                new CFService().DataExport_ToExcel(null, file, texts);
                new CFService().DataExport_ToExcel(new DataTable(), file, texts);
                new CFService().DataExport_ToExcel(big, file, texts);
            });
            Assert.Equal(new[] { "没有数据可供导出！", "没有数据可供导出！", "数据记录数太多（最多不能超过65535条），不能导出到Execl！" }, messages);
            // A refused export writes no file. A null table and an empty table give the same
            // message.
            Assert.False(File.Exists(file));
        }

        // The Excel read needs the Jet OLE DB provider (not on this host): the rows it yields are
        // staged and copied by the same private steps DataTableToDB and BeginImportData run.
        [Fact]
        public void ImportAsksForFileThenStagesRowsAndCopiesThemIntoModule()
        {
            DataExplorerService des = new DataExplorerService();
            Assert.Equal(new[] { "请选择导入文件!" }, TestSupport.AnswerMessageBoxes("OK", () => des.BeginImportData("")));

            new NewService().GetAllFields();
            ColumnService cs = new ColumnService();
            // Headers are mapped to their slots, e.g. 客户名称 to CF01. The list order is the order of
            // the values staged below.
            string importSQL = "Memberid,Seeid,mainkey,username,Regdate," + cs.GetMapfield_FromDBName("columnname", "客户名称")
                + "," + cs.GetMapfield_FromDBName("columnname", "联系电话");
            Assert.Equal("Memberid,Seeid,mainkey,username,Regdate,CF01,CF06", importSQL);
            Type t = typeof(DataExplorerService);
            // Private members are reached by name, so renaming importSQL, InsertDataToSQLite or
            // ImportTmpToMain breaks this test.
            t.GetField("importSQL", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(des, importSQL);
            MethodInfo insert = t.GetMethod("InsertDataToSQLite", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int k = 0; k < 2; k++)
                insert.Invoke(des, new object[] { new List<string> { PubShare.Memberid, PubShare.GetDateString() + k, PubShare.GetDateString() + k,
                    PubShare.UserName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "导入" + k, "7777" + k } });
            Assert.Equal("2", new CFService().GetInfo("count(1)", "t_qzn_dbtmp", ""));

            // Copying into the module leaves the staging table filled, so it is emptied
            // separately.
            t.GetMethod("ImportTmpToMain", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(des, new object[] { PubShare.dtable, "1=1" });
            des.DelDBTMPData("t_qzn_dbtmp", "1=1");
            Assert.Equal("0", new CFService().GetInfo("count(1)", "t_qzn_dbtmp", ""));
            DataRow row = Row("CF01='导入1'");
            Assert.Equal("77771", row["CF06"]);
            Assert.Equal("zhang", row["username"]);
            Assert.NotEqual("", row["regdate"].ToString());
        }

        // A row that cannot be staged (here the database is locked) is reported and stops DataTableToDB.
        [Fact]
        public void ImportRowThatCannotBeStagedStopsTheImport()
        {
            MethodInfo insert = typeof(DataExplorerService).GetMethod("InsertDataToSQLite", BindingFlags.NonPublic | BindingFlags.Instance);
            using (SQLiteConnection locker = new SQLiteConnection(ExecuteData.dbconnect))
            {
                locker.Open();
                // An exclusive transaction on a second connection makes the staging insert fail
                // with a "locked" error.
                new SQLiteCommand("begin exclusive", locker).ExecuteNonQuery();
                object staged = null;
                List<string> messages = TestSupport.AnswerMessageBoxes("OK", () => staged = insert.Invoke(new DataExplorerService(), new object[] { new List<string> { "1000", "1" } }));
                Assert.Contains("locked", Assert.Single(messages));
                // The method returns a boxed bool, so it is compared as an object.
                Assert.Equal(false, staged);
            }
        }

        [Fact]
        public void ImportHeaderMatchingNoFieldHasNoMapfield()
        {
            new NewService().GetAllFields();
            string mapfield = "";
            List<string> messages = TestSupport.AnswerMessageBoxes("OK", () => mapfield = new ColumnService().GetMapfield_FromDBName("columnname", "客户地址"));
            // A header matching no field gives null and one message box.
            Assert.Null(mapfield);
            Assert.Equal(new[] { "抱歉，您导入的Excel字段有误，请核实后再导入!" }, messages);
        }

        // 性别 as a customer sub-menu (group 108), as the field setup saves it.
        private static void SaveGenderMenu()
        {
            // Options are split on 、. REMARK binds the menu to field CF07.
            Assert.True(new SysParamService().saveMenuSet(new SysParamEntity { MEMBERID = PubShare.Memberid, PARAMGROUP = "108", PARAMNAME = "性别", PARAMVALUE = "男、女、保密", REMARK = "CF07" }));
            Add("CF01", "甲", "CF07", "男");
            Add("CF01", "乙", "CF07", "男");
            Add("CF01", "丙", "CF07", "女");
            // 丁 is saved under another user, so per-user counts leave it out.
            PubShare.UserName = "li";
            Add("CF01", "丁", "CF07", "女");
            PubShare.UserName = "zhang";
        }

        private static string[] Grid(DataGridView dgv)
        {
            // Skips the grid's blank new-row line.
            return dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["t"].Value + "=" + r.Cells["c"].Value).ToArray();
        }

        [Fact]
        public void StatisticsCountPerOptionWithTotal()
        {
            SaveGenderMenu();
            DataGridView dgv = new DataGridView();
            using (Host(dgv))
            {
                new CStatic().ShowStatic_KHType(dgv, "zhang", "CF07", "1=1", "t_kh_cf", "108");
                // Options with no rows are listed with 0, and 合计 sums the rest: 2 + 1 = 3 for
                // zhang. With the member id, all 4 rows count.
                Assert.Equal(new[] { "保密=0", "女=1", "男=2", "合计=3" }, Grid(dgv));
                new CStatic().ShowStatic_KHType(dgv, PubShare.Memberid, "CF07", "1=1", "t_kh_cf", "108");
                Assert.Equal(new[] { "保密=0", "女=2", "男=2", "合计=4" }, Grid(dgv));
            }
        }

        [Fact]
        public void PieChartOfStatistics()
        {
            SaveGenderMenu();
            DataGridView dgv = new DataGridView(), dgvtemp = new DataGridView();
            Panel panel = new Panel();
            TextBox txt = new TextBox();
            using (Host(dgv, dgvtemp, panel, txt))
            {
                new CStatic().ShowStatic_KHType(dgv, "zhang", "CF07", "1=1", "t_kh_cf", "108");
                new CStatic().ShowStaticGraph_KHType(dgv, panel, txt, "性别", dgvtemp);
                GraphPane pane = ((ZedGraphControl)panel.Controls[0]).GraphPane;
                Assert.Equal("性别统计图", pane.Title.Text);
                // 保密 has a count of 0 and gets no slice.
                Assert.Equal(new[] { "女=1", "男=2" }, pane.CurveList.Cast<PieItem>().Select(p => p.Label.Text + "=" + p.Value));
                Assert.Equal("分类统计图", txt.Text);
                Assert.False(txt.Visible);
            }
        }

        [Fact]
        public void BarChartPerPerson()
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "usergroupname", "nick", "salecount", "saleprice" }) dt.Columns.Add(c);
            dt.Rows.Add("销售部", "张三", "5", "1200");
            dt.Rows.Add("市场部", "王五", "7", "2500");
            // No blank new row, so each bar comes from a data row.
            DataGridView dgv = new DataGridView { AllowUserToAddRows = false };
            Panel panel = new Panel();
            TextBox txt = new TextBox();
            using (Host(dgv, panel, txt))
            {
                dgv.DataSource = dt;
                new CStatic().ShowStatic_YJPK(dgv, panel, txt);
                GraphPane pane = ((ZedGraphControl)panel.Controls[0]).GraphPane;
                BarItem bar = (BarItem)pane.CurveList[0];
                Assert.Equal("到款总额", bar.Label.Text);
                Assert.Equal(new[] { 1200.0, 2500.0 }, Enumerable.Range(0, bar.Points.Count).Select(i => bar.Points[i].Y));
                // Labels are nick followed by the group name in brackets. Bar heights come from
                // saleprice.
                Assert.Equal(new[] { "张三(销售部)", "王五(市场部)" }, pane.XAxis.Scale.TextLabels);
                Assert.Equal("团队业绩PK图", txt.Text);
            }
        }
    }
}
