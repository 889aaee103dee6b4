using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Com.DataScript.Properties;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.Forms.NewSys;
using PresentationControls;
using Xunit;

namespace TELMEBEX.Tests
{
    /// <summary>
    /// The record screens, opened as the missing list control UCNew would open them: its statics
    /// set (PubShare.dtable, FormEditNew.act, NewService.Tid, FormSelect.fromdb/formfield), then shown.
    /// </summary>
    public class RecordScreenTests : IDisposable
    {
        /// <summary>
        /// This is the message both screens show when their save button is pressed.
        /// </summary>
        private const string Licence = "软件未授权或授权已过期，请联系软件供应商！";

        /// <summary>
        /// A fresh database with module 供应商 (t_qzn_db2: 名称, rows 甲公司 and 乙公司) and module 商品
        /// (t_qzn_db1) whose fields take every kind, set up through the services the setup screens use.
        /// </summary>
        public RecordScreenTests()
        {
            TestSupport.FreshDatabase();
            PubShare.UserName = "zhang";
            // Each field array holds key, name, value, input flag and style. A link field adds the
            // source table and source field.
            Module("t_qzn_db2", "供应商", new[] { "CF01", "名称", "", "1", "normaltext" });
            AddRecord("t_qzn_db2", "", "CF01", "甲公司");
            AddRecord("t_qzn_db2", "", "CF01", "乙公司");
            Module("t_qzn_db1", "商品",
                new[] { "CF01", "名称", "", "1", "normaltext" },
                new[] { "CF02", "单价", "", "0", "normaltext" },
                new[] { "CF03", "数量", "", "0", "normaltext" },
                new[] { "CF04", "金额", "公式：【单价】*【数量】", "0", "normaltext" },
                new[] { "CF05", "进货日期", "", "1", "dateinput" },
                new[] { "CF06", "类别", "食品、饮料、日用", "0", "oneselect" },
                new[] { "CF07", "标签", "新品、促销、清仓", "0", "mutilselect" },
                new[] { "CF08", "供应商", "取自 供应商 系统中的类目 名称", "0", "normaltext", "t_qzn_db2", "CF01" });
            // These statics outlive a test, so each test starts from the same values.
            NewService.Tid = "0";
            NewService.mainkey = NewService.seeid = NewService.condition = "";
            FormSelect.isfromtab = "";
            UCNew.isAdmin = false;
        }

        public void Dispose()
        {
            // The list is copied first because disposing a form changes the set of open forms.
            foreach (Form f in new List<Form>(TestSupport.OpenForms())) f.Dispose();
            PubShare.UserName = "";
            PubShare.dtable = "t_kh_cf";
            FormEditNew.act = "view";
            NewService.Tid = "0";
            UCNew.isAdmin = false;
        }

        [Fact]
        public void EditNewAddBuildsTheFieldsComputesTheFormulaAndSavesWithThePickedLink()
        {
            FormEditNew.act = "add";
            FormEditNew f = Show(new FormEditNew());
            Assert.Equal("商品", f.Text);
            Assert.Equal("名称(*): ", Find(f, "labelname0").Text);
            Assert.IsType<DateTimePicker>(Find(f, "CF05"));
            Assert.Equal(new object[] { "", "食品", "饮料", "日用" }, ((ComboBox)Find(f, "CF06")).Items.Cast<object>().ToArray());
            CheckBoxComboBox tags = Assert.IsType<CheckBoxComboBox>(Find(f, "CF07"));
            Find(f, "CF01").Text = "苹果汁";
            Find(f, "CF02").Text = "12";
            Find(f, "CF03").Text = "3";
            // A left-button mouse-down with two clicks fills the formula field: 【单价】*【数量】 = 12 * 3
            // = 36.
            Raise(Find(f, "CF04"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
            Assert.Equal("36", Find(f, "CF04").Text);
            ((ComboBox)Find(f, "CF06")).Text = "饮料";
            // Ticking the first two tags is saved as 新品，促销 with a full-width comma.
            tags.SetItemChecked(0, true);
            tags.SetItemChecked(1, true);
            Find(f, "txtRemark").Text = "第一行\r\n第二行";

            // The link field opens FormSelect on the source module; a double-click picks 乙公司.
            ComboBox supplier = (ComboBox)Find(f, "CF08");
            int listed = 0;
            TestSupport.WithForms(() => Raise(supplier, "OnClick", EventArgs.Empty), form =>
            {
                DataGridView grid = (DataGridView)Find(form, "dgvSelect");
                listed = grid.Rows.Count;
                // The cell (1, 1) double-click picks row 1, 乙公司, the second record added.
                Call(form, "DgvSelectCellDoubleClick", grid, new DataGridViewCellEventArgs(1, 1));
            });
            Assert.Equal(2, listed);
            string supplierKey = TestSupport.Query("select mainkey from t_qzn_db2 where CF01='乙公司'").Rows[0][0].ToString();
            Assert.Equal("乙公司", supplier.Text);
            Assert.Equal(supplierKey, supplier.SelectedValue);

            // SaveData is called directly. Pressing btnSubmit stops at the licence check, as
            // SavingFromEitherScreenStopsAtTheLicenceCheck shows.
            Assert.Equal(new[] { "编辑资料成功!" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "SaveData")));
            Assert.Equal(DialogResult.OK, f.DialogResult);
            DataRow row = TestSupport.Query("select * from t_qzn_db1").Rows[0];
            // Line breaks in the remark are stored as <br>. The untouched date field CF05 holds
            // today's date, and username comes from PubShare.UserName.
            Assert.Equal("苹果汁|12|3|36|饮料|新品，促销|乙公司|第一行<br>第二行|zhang|" + DateTime.Now.ToString("yyyy-MM-dd"),
                string.Join("|", row["CF01"], row["CF02"], row["CF03"], row["CF04"], row["CF06"], row["CF07"], row["CF08"], row["remark"], row["username"], row["CF05"]));
            DataRow con = TestSupport.Query("select * from t_qzn_db").Rows[0];
            // The t_qzn_db row ties the new record's mainkey and module to the picked supplier's
            // mainkey.
            Assert.Equal(row["mainkey"] + "|t_qzn_db1|" + supplierKey, string.Join("|", con["mainkey"], con["datasys"], con["CF08"]));
        }

        [Fact]
        public void EditNewViewShowsTheRowAndTheLabelSwitchesToUpdateWhichSaves()
        {
            ColumnService.mapfieldNew = "CF09";
            // The value 【当前日期】 must not replace the stored 2001-02-03 when the record is viewed or
            // updated.
            Assert.True(new ColumnService().AddColumn(new ColumnEntity { ColumnName = "盘点日", ColumnValue = "【当前日期】", Styleid = "normaltext" }));
            AddRecord("t_qzn_db1", "旧备注<br>第二行", "CF01", "牛奶", "CF02", "5", "CF09", "2001-02-03");
            DataRow before = TestSupport.Query("select tid, mainkey from t_qzn_db1").Rows[0];
            NewService.Tid = before["tid"].ToString();
            FormEditNew.act = "view";
            FormEditNew f = Show(new FormEditNew());
            Control label = Find(f, "lblactModo");
            // The mode label is expected inside groupBox1.
            Assert.Same(Find(f, "groupBox1"), label.Parent);
            Assert.Equal("   浏览状态", label.Text);
            Assert.False(Find(f, "btnSubmit").Visible);
            Assert.Equal("牛奶", Find(f, "CF01").Text);
            Assert.Equal("旧备注\r\n第二行", Find(f, "txtRemark").Text);
            Assert.Equal("2001-02-03", Find(f, "CF09").Text);

            // Clicking the label switches view to update and shows the save button.
            Call(f, "LblactModoClick", label, EventArgs.Empty);
            Assert.Equal("update", FormEditNew.act);
            Assert.Equal("   编辑状态", label.Text);
            Assert.True(Find(f, "btnSubmit").Visible);
            Find(f, "CF02").Text = "6";
            Find(f, "txtRemark").Text = "新备注";
            Assert.Equal(new[] { "编辑资料成功!" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "SaveData")));
            DataRow after = TestSupport.Query("select * from t_qzn_db1").Rows[0];
            Assert.Equal("牛奶|6|2001-02-03|新备注|" + before["mainkey"], string.Join("|", after["CF01"], after["CF02"], after["CF09"], after["remark"], after["mainkey"]));

            FormEditNew.act = "update";
            // From update, the same click switches back to view.
            Call(f, "LblactModoClick", label, EventArgs.Empty);
            Assert.Equal("view", FormEditNew.act);
        }

        [Fact]
        public void EditNewSetupButtonOpensFieldSetupAndRebuildsTheFields()
        {
            FormEditNew.act = "add";
            FormEditNew f = Show(new FormEditNew());
            Assert.Null(Find(f, "CF09"));
            List<string> messages = TestSupport.WithForms(() => ((Button)Find(f, "btnSetup")).PerformClick(), form =>
            {
                // The confirmation titled 询问 gets Yes, and every other box gets OK.
                if (form.GetType().Name == "MessageBoxForm") TestSupport.Click(form, form.Text == "询问" ? "Yes" : "OK");
                else if (form.Name == "FormSysParam") form.BeginInvoke(new MethodInvoker(() => { ((Button)Find(form, "btnAdd")).PerformClick(); form.Close(); }));
                else if (form.Name == "FormField") form.BeginInvoke(new MethodInvoker(() => { Find(form, "txtColumnName").Text = "产地"; ((Button)Find(form, "btnColumnSubmit")).PerformClick(); }));
            });
            Assert.Equal("是否确定要进行类目设置？", messages[0]);
            // labelname8 is the ninth field, the one just added, so the fields were rebuilt.
            Assert.Equal("产地: ", Find(f, "labelname8").Text);
            Assert.IsType<TextBox>(Find(f, "CF09"));
            Assert.Same(Find(f, "groupBox1"), Find(f, "lblactModo").Parent);
        }

        [Fact]
        public void AddPatchSavesRowsOneAfterAnotherListsThemAndDeletesOne()
        {
            AddRecord("t_qzn_db1", "", "CF01", "早先的");
            // Backdating the earlier record keeps it out of the batch grid, which shows only the
            // two saved here.
            TestSupport.Exec("update t_qzn_db1 set regdate='2000-01-01 00:00:00'");
            NewService.condition = "1=1";
            FormAddPatch f = Show(new FormAddPatch { act = "add" });
            Assert.Equal("商品资料", f.Text);
            // Panels sit three to a row at x 10, 270 and 530 (260 apart), and rows are 30 apart.
            Assert.Equal("10,20 270,20 530,20 10,50", string.Join(" ", new[] { 0, 1, 2, 3 }.Select(i => Find(f, "panelname" + i).Left + "," + Find(f, "panelname" + i).Top)));
            Assert.Equal("名称(必填): ", Find(f, "labelname0").Text);

            foreach (string name in new[] { "橙汁", "面包" })
            {
                Find(f, "CF01").Text = name;
                Find(f, "CF02").Text = "5";
                ((ComboBox)Find(f, "CF06")).Text = "食品";
                Assert.Equal(new[] { "保存成功!" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "SaveData_YZ")));
                // Each save clears the name so the next record can be typed.
                Assert.Equal("", Find(f, "CF01").Text);
            }
            DataGridView grid = (DataGridView)Find(f, "dgvNew");
            Assert.Equal(new[] { "橙汁", "面包" }, Column(grid, "CF01"));
            Assert.Equal(2, TestSupport.Query("select * from t_qzn_db where datasys='t_qzn_db1'").Rows.Count);

            // Deleting grid row 0 removes 橙汁, while 早先的 stays in the table.
            Assert.Equal(new[] { "是否确定要删除该记录？" }, TestSupport.AnswerMessageBoxes("OK",
                () => Call(f, "DgvNewCellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["DeleImage"].Index, 0))));
            Assert.Equal(new[] { "面包" }, Column(grid, "CF01"));
            Assert.Equal("早先的,面包", Join(TestSupport.Query("select CF01 from t_qzn_db1 order by tid")));
            Assert.Equal("食品", TestSupport.Query("select CF06 from t_qzn_db1 where CF01='面包'").Rows[0][0]);
            f.Close();
            Assert.Equal("1=1", NewService.condition);
            Assert.True(new NewService().DeleteInfo("CF01='甲公司'", "t_qzn_db2"));
            Assert.Equal("乙公司", Join(TestSupport.Query("select CF01 from t_qzn_db2")));
        }

        [Fact]
        public void AddPatchFromATabLinksEachRecordOfTheBatchToTheSourceRecord()
        {
            Module("t_qzn_db3", "进货", new[] { "CF01", "供应商", "取自 供应商 系统中的类目 名称", "1", "normaltext", "t_qzn_db2", "CF01" });
            // Opening from a tab with seeid and mainName set fills the link field with 甲公司 for
            // every record of the batch.
            FormSelect.isfromtab = "1";
            NewService.mainName = "甲公司";
            NewService.seeid = TestSupport.Query("select mainkey from t_qzn_db2 where CF01='甲公司'").Rows[0][0].ToString();
            FormAddPatch f = Show(new FormAddPatch { act = "add" });
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal("甲公司", Find(f, "CF01").Text);
                Assert.Equal(new[] { "保存成功!" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "SaveData_YZ")));
            }
            Assert.Equal("甲公司,甲公司", Join(TestSupport.Query("select CF01 from t_qzn_db3")));
        }

        [Fact]
        public void AddPatchRefusesAMissingRequiredFieldAndTextOver200Characters()
        {
            FormAddPatch f = Show(new FormAddPatch { act = "add" });
            Assert.Equal(new[] { "请输入名称 ！" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "SaveData_YZ")));
            // 201 characters are refused and 200 are accepted, so the limit is 200.
            Find(f, "CF01").Text = new string('长', 201);
            Assert.Equal(new[] { "名称 字数超过限制！" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "SaveData_YZ")));
            Assert.Equal(0, TestSupport.Query("select * from t_qzn_db1").Rows.Count);
            Find(f, "CF01").Text = new string('长', 200);
            Assert.Equal(new[] { "保存成功!" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "SaveData_YZ")));
            Assert.Equal(200, TestSupport.Query("select CF01 from t_qzn_db1").Rows[0][0].ToString().Length);
        }

        [Fact]
        public void SavingFromEitherScreenStopsAtTheLicenceCheck()
        {
            FormEditNew.act = "add";
            FormEditNew edit = Show(new FormEditNew());
            Find(edit, "CF01").Text = "苹果汁";
            Assert.Equal(new[] { Licence }, TestSupport.AnswerMessageBoxes("OK", () => ((Button)Find(edit, "btnSubmit")).PerformClick()));
            Assert.True(edit.Visible);
            FormAddPatch patch = Show(new FormAddPatch { act = "add" });
            Find(patch, "CF01").Text = "橙汁";
            Assert.Equal(new[] { Licence }, TestSupport.AnswerMessageBoxes("OK", () => ((Button)Find(patch, "btnSubmit")).PerformClick()));
            // The sum is zero only if neither the module table nor the link table was written.
            Assert.Equal(0, TestSupport.Query("select * from t_qzn_db1").Rows.Count + TestSupport.Query("select * from t_qzn_db").Rows.Count);
        }

        [Fact]
        public void SelectPicksARowByTickAndOkAndRefusesOkWithNothingTicked()
        {
            FormSelect.fromdb = "t_qzn_db2";
            FormSelect.formfield = "CF01";
            FormSelect f = Show(new FormSelect());
            Assert.Equal(new[] { "请选择一个信息记录" }, TestSupport.AnswerMessageBoxes("OK", () => Call(f, "BtnSubmitClick", null, EventArgs.Empty)));
            Assert.True(f.Visible);
            DataGridView grid = (DataGridView)Find(f, "dgvSelect");
            grid.Rows[0].Cells["SelectBox"].Value = true;
            // OK with a ticked row sets selectName and mainkey and clears fromdb.
            Call(f, "BtnSubmitClick", null, EventArgs.Empty);
            Assert.False(f.Visible);
            Assert.Equal("甲公司", FormSelect.selectName);
            Assert.Equal(TestSupport.Query("select mainkey from t_qzn_db2 where CF01='甲公司'").Rows[0][0], FormSelect.mainkey);
            Assert.Equal("", FormSelect.fromdb);
            // Cancel clears both selectName and mainkey.
            Call(Show(new FormSelect()), "BtnCancleClick", null, EventArgs.Empty);
            Assert.Equal("", FormSelect.selectName + FormSelect.mainkey);
        }

        [Fact]
        public void SelectAllChecksThePasswordAgainstTheTable()
        {
            SelectAll f = Show(new SelectAll());
            Find(f, "textBox1").Text = "guess'";
            Assert.Equal(new[] { "密码错误！" }, TestSupport.AnswerMessageBoxes("OK", () => ((Button)Find(f, "btnSubmit")).PerformClick()));
            Assert.False(UCNew.isAdmin);
            // A fresh database accepts "admin".
            Find(f, "textBox1").Text = "admin";
            Assert.Equal(new[] { "审核通过！" }, TestSupport.AnswerMessageBoxes("OK", () => ((Button)Find(f, "btnSubmit")).PerformClick()));
            Assert.True(UCNew.isAdmin);
            Assert.Equal(DialogResult.OK, f.DialogResult);
        }

        [Fact]
        public void EditPwdChangesThePasswordOnlyAfterTheCurrentOneIsGiven()
        {
            // Tid is given a known value so the assert below shows the password screen leaves it
            // unchanged.
            NewService.Tid = "7";
            SelectAll select = Show(new SelectAll());
            string title = null;
            List<string> messages = TestSupport.WithForms(() => Call(select, "linkLabel1_Click", null, EventArgs.Empty), form =>
            {
                if (form.GetType().Name == "MessageBoxForm") TestSupport.Click(form, "OK");
                else form.BeginInvoke(new MethodInvoker(() =>
                {
                    title = form.Text;
                    Find(form, "txtOldPwd").Text = "nope";
                    Find(form, "txtNewPwd").Text = "secret";
                    ((Button)Find(form, "btnSubmit")).PerformClick();
                    Find(form, "txtOldPwd").Text = "admin";
                    Find(form, "txtNewPwd").Text = "";
                    ((Button)Find(form, "btnSubmit")).PerformClick();
                    Find(form, "txtNewPwd").Text = "secret";
                    ((Button)Find(form, "btnSubmit")).PerformClick();
                }));
            });
            Assert.Equal("修改密码", title);
            Assert.Equal(new[] { "原密码错误！", "请输入新密码！", "密码修改成功！" }, messages);
            // The password is stored in CF01 of t_qzn_db22.
            Assert.Equal("secret", Join(TestSupport.Query("select CF01 from t_qzn_db22")));
            Assert.Equal("7", NewService.Tid);
            Find(select, "textBox1").Text = "admin";
            Assert.Equal(new[] { "密码错误！" }, TestSupport.AnswerMessageBoxes("OK", () => ((Button)Find(select, "btnSubmit")).PerformClick()));
            Find(select, "textBox1").Text = "secret";
            Assert.Equal(new[] { "审核通过！" }, TestSupport.AnswerMessageBoxes("OK", () => ((Button)Find(select, "btnSubmit")).PerformClick()));
        }

        /// <summary>
        /// This registers the table as a defined module and makes it current. Each field's key is
        /// then set in mapfieldNew before AddColumn.
        /// </summary>
        private static void Module(string table, string name, params string[][] fields)
        {
            SysParamEntity p = new SysParamEntity { MEMBERID = PubShare.Memberid, PARAMNAME = table, PARAMVALUE = "1", REMARK = name, PARAMGROUP = SystemEnum.Param_DefineList };
            Assert.True(new SysParamService().UpdateModelParam(table, p));
            PubShare.dtable = table;
            foreach (string[] x in fields)
            {
                ColumnService.mapfieldNew = x[0];
                ColumnEntity c = new ColumnEntity { ColumnName = x[1], ColumnValue = x[2], InputEnable = x[3], Styleid = x[4] };
                if (x.Length > 5) { c.Fromdb = x[5]; c.Formfield = x[6]; }
                Assert.True(new ColumnService().AddColumn(c));
            }
        }

        /// <summary>Adds a record as the screens do (NewService, act "add"); pairs of field and value.</summary>
        private static void AddRecord(string table, string remark, params string[] values)
        {
            List<ColumnEntity> list = new List<ColumnEntity>();
            for (int i = 0; i < values.Length; i += 2) list.Add(new ColumnEntity { ColumnName = values[i], ColumnValue = values[i + 1] });
            Assert.True(new NewService().SaveData_NewEntity(list, table, remark, "add"));
            // A short pause keeps the creation times of records added back to back apart.
            System.Threading.Thread.Sleep(2);
        }

        private static T Show<T>(T form) where T : Form
        {
            form.Show();
            // DoEvents lets the load handlers run before the test reads the controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// This searches depth-first and returns null when nothing matches, which Assert.Null
        /// relies on.
        /// </summary>
        private static Control Find(Control root, string name)
        {
            foreach (Control c in root.Controls)
            {
                if (c.Name == name) return c;
                Control inner = Find(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        private static object Call(object target, string method, params object[] args)
        {
            // The inner exception is rethrown so a failure shows its real cause. A call with no
            // arguments passes null.
            try { return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Raises a control event the way a mouse action does (OnClick, OnMouseDown, ...).</summary>
        private static void Raise(Control c, string onEvent, EventArgs e)
        {
            // The OnX methods are protected members of Control.
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        private static string[] Column(DataGridView grid, string column)
        {
            List<string> values = new List<string>();
            foreach (DataGridViewRow r in grid.Rows) values.Add(r.Cells[column].Value.ToString());
            return values.ToArray();
        }

        private static string Join(DataTable dt)
        {
            List<string> values = new List<string>();
            foreach (DataRow r in dt.Rows) values.Add(r[0].ToString());
            return string.Join(",", values);
        }



    }
}
