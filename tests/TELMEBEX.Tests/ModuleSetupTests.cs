using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.Forms.NewSys;
using Com.TELMEBEX.Forms.SysParam;
using Xunit;

namespace TELMEBEX.Tests
{
    /// <summary>
    /// The module list (FormModel), adding, renaming, hiding and deleting modules, and field setup
    /// (FormSysParam, FormField), driven through the screens as a user would.
    /// </summary>
    public class ModuleSetupTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a fresh database
        /// with PubShare.dtable on the default module.
        /// </summary>
        public ModuleSetupTests()
        {
            TestSupport.FreshDatabase();
            PubShare.dtable = "t_kh_cf";
        }

        [Fact]
        public void GridColumnHelpersTakeAnEmptyNameWithAWidth()
        {
            using (DataGridView dgv = new DataGridView())
            {
                WinControl.AddCheckBoxColumn("", dgv, "选择", "", 40, true, true);
                WinControl.AddComboBoxColumn("", dgv, new DataTable(), "类型", "", "", "", 50, true);
                WinControl.AddButtonColumn("", dgv, "", "操作", "删除", 60, true);
                // An empty column name with a width must still give each column that width.
                Assert.Equal(new[] { 40, 50, 60 }, new[] { dgv.Columns[0].Width, dgv.Columns[1].Width, dgv.Columns[2].Width });
            }
        }

        [Fact]
        public void ModuleListShowsModulesWithEditDeleteFieldAndHideColumns()
        {
            using (FormModel model = new FormModel())
            {
                model.Show();
                DataGridView grid = Find<DataGridView>(model, "dataGridView1");
                // A fresh database lists one module, 客户资料, not hidden (status false).
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("客户资料", grid.Rows[0].Cells["remark"].Value);
                Assert.Equal(false, grid.Rows[0].Cells["status"].Value);
                foreach (string c in new[] { "EditImage", "DeleImage", "setfield" }) Assert.True(grid.Columns[c].Visible);
            }
        }

        [Fact]
        public void AddModuleNamesFirstFreeSlotOpensFieldSetupAndReloadsList()
        {
            bool fieldSetup = false;
            string suggested = null;
            using (FormModel model = new FormModel())
            {
                model.Show();
                // WithForms runs the click and calls the handler for each form that opens. Later
                // posts each step to that form's own message loop.
                TestSupport.WithForms(() => TestSupport.Click(model, "添加模块"), f => Later(f, () =>
                {
                    if (f is FormNewName)
                    {
                        suggested = Find<TextBox>(f, "txtNewName").Text;
                        Find<TextBox>(f, "txtNewName").Text = "订单管理";
                        Find<Button>(f, "btnSubmit").PerformClick();
                    }
                    else if (f is FormSysParam)
                    {
                        // The new module takes slot t_qzn_db1 and its field setup opens in
                        // ContentSet mode.
                        fieldSetup = ((FormSysParam)f).cur_dtable == "t_qzn_db1" && ((FormSysParam)f).showflag == "ContentSet";
                        TestSupport.Click(f, "关闭");
                    }
                }));
                Assert.Equal("新模块1", suggested);
                Assert.True(fieldSetup);
                Assert.Equal(2, Find<DataGridView>(model, "dataGridView1").Rows.Count);
            }
            DataRow row = TestSupport.Query("select * from t_kh_sysparam where paramname='t_qzn_db1'").Rows[0];
            // As these asserts and the next test treat them, paramgroup 103 rows are listed
            // modules and 104 rows are free slots. Slots are taken in tid order, so t_qzn_db2 is
            // the next free one.
            Assert.Equal(new object[] { "103", "订单管理", "1", false }, new[] { row["paramgroup"], row["remark"], row["paramvalue"], row["status"] });
            Assert.Equal("t_qzn_db2", TestSupport.Query("select paramname from t_kh_sysparam where paramgroup='104' order by tid").Rows[0][0]);
        }

        [Fact]
        public void AddModuleWithNoFreeSlotSaysSoAndCloses()
        {
            // Moving every 104 row to 103 leaves no free slot. The list then shows 22 rows.
            TestSupport.Exec("update t_kh_sysparam set paramgroup='103' where paramgroup='104'");
            List<string> opened = new List<string>();
            using (FormModel model = new FormModel())
            {
                model.Show();
                List<string> shown = TestSupport.WithForms(() => TestSupport.Click(model, "添加模块"), f =>
                {
                    opened.Add(f.GetType().Name);
                    if (f.GetType().Name == "MessageBoxForm") TestSupport.Click(f, "OK");
                });
                Assert.Equal(new[] { "您使用的模块已达上限，要获得更多模块请联系商家！" }, shown);
                Assert.DoesNotContain("FormSysParam", opened);
                Assert.Equal(22, Find<DataGridView>(model, "dataGridView1").Rows.Count);
            }
        }

        [Fact]
        public void RenameAndHideModuleSavesBothAndRefusesEmptyName()
        {
            bool hiddenAtLoad = true;
            using (FormModel model = new FormModel())
            {
                model.Show();
                DataGridView grid = Find<DataGridView>(model, "dataGridView1");
                TestSupport.WithForms(() => ClickCell(grid, "EditImage", 0), f => Later(f, () =>
                {
                    hiddenAtLoad = Find<CheckBox>(f, "chkBox").Checked;
                    // The padded name is saved trimmed, as 客户.
                    Find<TextBox>(f, "textBox1").Text = " 客户 ";
                    // A ticked box stores status true, which is how the list shows a hidden
                    // module.
                    Find<CheckBox>(f, "chkBox").Checked = true;
                    TestSupport.Click(f, "确 定");
                }));
                Assert.False(hiddenAtLoad);
                Assert.Equal("客户", grid.Rows[0].Cells["remark"].Value);
                Assert.Equal(true, grid.Rows[0].Cells["status"].Value);
            }
            using (tabpageName form = new tabpageName())
            {
                form.stable = "t_kh_cf";
                form.Show();
                Assert.True(Find<CheckBox>(form, "chkBox").Checked);
                Find<TextBox>(form, "textBox1").Text = "";
                // An empty name is refused, and the stored remark stays 客户.
                Assert.Equal(new[] { "请输入模块新名称！" }, TestSupport.AnswerMessageBoxes("OK", () => TestSupport.Click(form, "确 定")));
            }
            Assert.Equal("客户", TestSupport.Query("select remark from t_kh_sysparam where paramname='t_kh_cf'").Rows[0][0]);
        }

        [Fact]
        public void DeleteModuleReturnsSlotAndClearsItsFieldsButRefusesDefaultModule()
        {
            // This makes t_qzn_db1 a listed module with one field, so deleting it has fields to
            // clear.
            TestSupport.Exec("update t_kh_sysparam set paramgroup='103', remark='订单' where paramname='t_qzn_db1';" +
                 "insert into t_kh_column (memberid, datatable, mapfield, columnName) values ('1000', 't_qzn_db1', 'CF01', '单号')");
            using (FormModel model = new FormModel())
            {
                model.Show();
                DataGridView grid = Find<DataGridView>(model, "dataGridView1");
                List<string> shown = TestSupport.WithForms(() => ClickCell(grid, "DeleImage", 1), f => Later(f, () =>
                {
                    // Any name prompt is submitted as it is, and the delete confirmation is
                    // answered Yes.
                    if (f is FormNewName) Find<Button>(f, "btnSubmit").PerformClick();
                    else TestSupport.Click(f, "Yes");
                }));
                Assert.Equal(new[] { "是否确定真的删除模块？\r\n\r\n注意：删除模块后该模块的自定义字段配置和数据将全部清空。" }, shown);
                Assert.Equal(1, grid.Rows.Count);
                // After the delete the current table falls back to the default module.
                Assert.Equal("t_kh_cf", PubShare.dtable);
                shown = TestSupport.AnswerMessageBoxes("OK", () => ClickCell(grid, "DeleImage", 0));
                Assert.Equal(new[] { "该模块为系统默认模块，不允许删除，建议您不需要可以隐藏！" }, shown);
            }
            DataRow row = TestSupport.Query("select * from t_kh_sysparam where paramname='t_qzn_db1'").Rows[0];
            // The deleted module's slot goes back to 104 with its name reset to 新模块1.
            Assert.Equal(new object[] { "104", "新模块1" }, new[] { row["paramgroup"], row["remark"] });
            // count(*) comes back as a long, hence 0L.
            Assert.Equal(0L, TestSupport.Query("select count(*) from t_kh_column where datatable='t_qzn_db1'").Rows[0][0]);
            Assert.Equal("103", TestSupport.Query("select paramgroup from t_kh_sysparam where paramname='t_kh_cf'").Rows[0][0]);
        }

        [Fact]
        public void FieldSetupAddsEditsAndDeletesFieldsAndOffersSubMenu()
        {
            TestSupport.Exec("update t_kh_sysparam set paramgroup='103', remark='订单' where paramname='t_qzn_db1'");
            PubShare.dtable = "t_qzn_db1";
            List<DataTable> seen = new List<DataTable>();
            DialogResult result = DialogResult.None;
            List<string> shown;
            string editedName = null;
            using (FormSysParam form = new FormSysParam())
            {
                form.showflag = "ContentSet";
                form.cur_dtable = "t_qzn_db1";
                DataGridView grid = Find<DataGridView>(form, "dataGridView1");
                // ShowDialog blocks, so the whole sequence runs as a posted step inside the
                // dialog's loop. Nested dialogs are handled by the branches below.
                shown = TestSupport.WithForms(() => result = form.ShowDialog(), f => Later(f, () =>
                {
                    if (f == form)
                    {
                        TestSupport.Click(form, "添加类目");
                        seen.Add(TestSupport.Query("select * from t_kh_column where datatable='t_qzn_db1'"));
                        ClickCell(grid, "EditImage", 0);
                        seen.Add(TestSupport.Query("select * from t_kh_column where datatable='t_qzn_db1'"));
                        ClickCell(grid, "DeleImage", 0);
                        seen.Add(TestSupport.Query("select * from t_kh_column where datatable='t_qzn_db1'"));
                        form.Close();
                    }
                    else if (f is FormField && ((FormField)f).Action == "0")
                        FillAndSubmit(f, "状态", "进行，完成");
                    else if (f is FormField)
                    {
                        editedName = Find<TextBox>(f, "txtColumnName").Text;
                        FillAndSubmit(f, "阶段", "进行、完成、取消");
                    }
                    else
                        TestSupport.Click(f, HasButton(f, "OK") ? "OK" : (seen.Count == 1 ? "No" : "Yes"));
                }));
            }
            Assert.Equal(new[] { "恭喜您，类目名称添加完成！", "您是否现在就要设置该类目名称作为子菜单？", "恭喜您，类目名称修改成功！",
                "您是否现在就要设置该类目名称作为子菜单？", "是否确定删除类目“阶段”？" }, shown);
            DataRow added = seen[0].Rows[0];
            Assert.Equal(new object[] { "CF01", "状态", "进行、完成", "oneselect", 1L }, new[] { added["mapfield"], added["columnName"], added["columnValue"], added["styleid"], added["removeenable"] });
            Assert.Equal("状态", editedName);
            DataRow edited = seen[1].Rows[0];
            Assert.Equal(new object[] { "CF01", "阶段", "进行、完成、取消" }, new[] { edited["mapfield"], edited["columnName"], edited["columnValue"] });
            Assert.Equal(0, seen[2].Rows.Count);
            // The group 21 row is the submenu made after the add. It keeps the first name because
            // the edit's question was answered No.
            DataRow menu = TestSupport.Query("select * from t_kh_sysparam where paramgroup='21'").Rows[0];
            Assert.Equal(new object[] { "状态", "进行、完成", "CF01" }, new[] { menu["paramname"], menu["paramvalue"], menu["remark"] });
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void FieldFormRefusesEmptyLongAndTakenNames()
        {
            // The static mapfieldNew is the key a new field will take.
            ColumnService.mapfieldNew = "CF02";
            using (FormField form = new FormField())
            {
                form.Action = "0";
                form.ColumnEntity = new ColumnEntity();
                form.Show();
                List<string> shown = new List<string>();
                // Each input breaks one rule: a blank name (a space), a 26-character name (limit
                // 25), 501 characters of content (limit 500), and a name already in use.
                foreach (string[] input in new[] { new[] { " ", "" }, new[] { new string('名', 26), "" }, new[] { "备注", new string('内', 501) }, new[] { "客户名称", "" } })
                    shown.AddRange(TestSupport.AnswerMessageBoxes("OK", () => FillAndSubmit(form, input[0], input[1])));
                Assert.Equal(new[] { "请输入类目名称", "类目名称不能超过25个汉字", "类目内容不能超过500个汉字", "类目名称“客户名称”已存在！\r\n\r\n建议换个类似的名称。" }, shown);
            }
            // The count stays at the five columns of a fresh database, so none of the four inputs
            // was saved.
            Assert.Equal(5L, TestSupport.Query("select count(*) from t_kh_column").Rows[0][0]);
        }

        [Fact]
        public void FieldSetupRefusesTakenNameOnEditFullModuleAndSystemFieldDelete()
        {
            // The {0:00} format gives CF01 to CF50. Keys that already exist are skipped, so the
            // module ends with exactly 50 fields, the limit.
            for (int i = 1; i <= 50; i++)
                TestSupport.Exec(string.Format("insert into t_kh_column (memberid, datatable, mapfield, columnName) select '1000', 't_kh_cf', 'CF{0:00}', '字段{0}' where not exists (select 1 from t_kh_column where mapfield='CF{0:00}')", i));
            List<string> shown;
            using (FormSysParam form = new FormSysParam())
            {
                form.cur_dtable = "t_kh_cf";
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "dataGridView1");
                shown = TestSupport.WithForms(() =>
                {
                    TestSupport.Click(form, "添加类目");
                    // Grid row 3 is the field stored as CF07. The edit first tries a taken name,
                    // then 称谓.
                    ClickCell(grid, "EditImage", 3);
                    // Row 0 is a system field, and its delete is refused.
                    ClickCell(grid, "DeleImage", 0);
                }, f => Later(f, () =>
                {
                    FormField field = f as FormField;
                    if (field == null) TestSupport.Click(f, "OK");
                    else
                    {
                        FillAndSubmit(f, field.Action == "0" ? "备注" : "客户名称", "");
                        if (field.Action == "1") FillAndSubmit(f, "称谓", "");
                        // A refused submit leaves the form open, so it is closed here.
                        field.Close();
                    }
                }));
            }
            Assert.Equal(new[] { "本系统仅支持最多50个类目名称，请修改或删除无用的类目名称，然后再设置！", "该类目名称已存在！", "恭喜您，类目名称修改成功！", "系统类目不可以删除！" }, shown);
            Assert.Equal(50L, TestSupport.Query("select count(*) from t_kh_column where datatable='t_kh_cf'").Rows[0][0]);
            Assert.Equal("称谓", TestSupport.Query("select columnName from t_kh_column where mapfield='CF07'").Rows[0][0]);
        }

        // ---- helpers ----

        private static void FillAndSubmit(Form f, string name, string options)
        {
            Find<TextBox>(f, "txtColumnName").Text = name;
            TextBox value = Find<TextBox>(f, "txtColumbValue");
            // This gives the box the state typing leaves it in (focused, black text) before its
            // text is set.
            value.Focus();
            value.ForeColor = System.Drawing.Color.Black;
            value.Text = options;
            Find<Button>(f, "btnColumnSubmit").PerformClick();
        }

        private static bool HasButton(Form f, string text)
        {
            // "&" is removed because it only marks a mnemonic in a button caption.
            foreach (Control c in f.Controls) if (c is Button && c.Text.Replace("&", "") == text) return true;
            return false;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // This throws IndexOutOfRangeException when no control has the name, unlike the
            // null-returning Find in RecordScreenTests.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>Runs the step from the form's own message loop, so a dialog it opens does not nest in the timer.</summary>
        private static void Later(Form f, Action step)
        {
            f.BeginInvoke(step);
        }

        /// <summary>A click on a grid cell, raised as the grid raises it.</summary>
        private static void ClickCell(DataGridView grid, string column, int row)
        {
            // OnCellClick is protected and is reached through reflection.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }


    }
}
