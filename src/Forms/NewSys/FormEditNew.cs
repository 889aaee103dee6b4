/*
 * Edit dialog for one record of the table named by PubShare.dtable, whose input fields
 * NewService.BindControl generates inside groupBox1 from the column setup. The static act field
 * picks the mode: loading reads the row with tid NewService.Tid for "view" and "update",
 * SetActMode adjusts the label and buttons, and clicking the mode label switches between viewing
 * and editing. Submitting walks each generated panel, checks required and over-long values, and
 * passes the collected ColumnEntity list and the remark to SaveData_NewEntity, then stores combo
 * selections in a second save. Double-clicking a text box evaluates its column's formula from the
 * other fields' current values, and the category setup button rebuilds all fields once
 * FormSysParam is confirmed.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Com.DataScript;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.Forms.SysParam;
using Com.TELMEBEX.Properties;
#endregion

namespace Com.TELMEBEX.Forms.NewSys
{
    public class FormEditNew : Form
    {
        /// <summary>
        /// Static, so one mode is shared by every instance; callers set "view", "add" or "update"
        /// before showing the form, and cancelling sets it back to "view".
        /// </summary>
        public static string act = "view";
        public TextBox ObjTextBox;
        private Button btnSetup;
        private Label lblChar;
        private TextBox txtRemark;

        private Panel panel4;
        private Panel panel2;
        private Button btnSubmit;
        private Button btnCancle;
        private GroupBox groupBox2;
        private Panel panel1;
        private Panel panel3;
        private Label lblactModo;
        private GroupBox groupBox1;
        public List<ColumnEntity> listCFInitial = new List<ColumnEntity>();
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public FormEditNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load and again from btnSetup_Click after groupBox1 has been emptied, so it
        /// builds all generated fields from scratch each time.
        /// </summary>
        protected void FormEditNewLoad(object sender, EventArgs e)
        {
            SetActMode();
            int num = 0;
            DataTable dtdetail = null;
            var service = new NewService();
            string allfields = service.GetAllFields();
            if ((act.Equals("update") || act.Equals("view")))
            {
                // Only view and update read an existing row; for add dtdetail stays null, the
                // remark stays blank and BindControl is handed null.
                dtdetail = service.GetList(allfields, "tid=" + NewService.Tid);
            }
            txtRemark.Text = "";
            if (((dtdetail != null) && (dtdetail.Rows.Count > 0)))
            {
                // Stored remarks use <br> for line breaks, the reverse of the conversion SaveData
                // applies before saving.
                txtRemark.Text = dtdetail.Rows[0]["remark"].ToString().Replace("<br>", "\r\n");
            }
            num = service.BindControl(groupBox1, dtdetail, txtbox_ValueChanged, cmbbox_Click, txtbox_MouseDoubleClick);
            // BindControl clears groupBox1, the mode label with it, so the label is put back on top.
            groupBox1.Controls.Add(lblactModo);
            lblactModo.BringToFront();
            // The height grows with the num returned by BindControl: with num 300 the form is 180
            // + 300 + 50 = 530 pixels tall. Width goes from 550 to 750 when NewService.icol is 3.
            Height = (180 + num + 50);
            Width = 550;
            if (NewService.icol == 3)
            {
                Width = 750;
            }
            StartPosition = FormStartPosition.CenterParent;
            this.Text = service.GetNewName(PubShare.dtable);
            service = null;
        }

        /// <summary>
        /// Replaces the box's text with the computed value; when no formula applies or it fails
        /// CheckOK the box is set to an empty string.
        /// </summary>
        private void txtbox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var tb = (TextBox)sender;
            tb.Text = CalculateFormula(NewService.dtNewColumn, tb.Name);
        }

        /// <summary>
        /// Returns the evaluated formula of the column whose mapfield equals fieldName, or an empty
        /// string. Example: columnValue "公式：【单价】*【数量】", with 单价 mapped to a box holding 2 and 数量 to
        /// one holding 3, becomes "2*3", passes CheckOK, and the database query "select 2*3 as
        /// ssum" returns 6.
        /// </summary>
        private string CalculateFormula(DataTable columnTable, string fieldName)
        {
            string result = string.Empty;
            if (!(columnTable == null || columnTable.Rows.Count <= 0) &&
                !(fieldName.Length <= 0))
            {
                // The first matching row holds the formula in columnValue; its "公式：" prefix is
                // removed before substitution.
                DataRow[] dataRowArray = columnTable.Select("mapfield='" + fieldName + "'");
                if (dataRowArray.Length > 0)
                {
                    string originalValue = dataRowArray[0]["columnValue"].ToString().Replace("公式：", "");
                    for (int i = 0; i < columnTable.Rows.Count; i++)
                    {
                        string columnName = columnTable.Rows[i]["columnname"].ToString(),
                            mapField = columnTable.Rows[i]["mapfield"].ToString();
                        // Each column name written in 【】 brackets is replaced by the current text
                        // of the control named after that column's mapfield; when that control is
                        // empty or not found the placeholder stays in the text.
                        if (originalValue.Contains("【" + columnName + "】"))
                        {
                            string fieldText = GetFieldText(mapField.ToLower());
                            if (fieldText.Length > 0)
                            {
                                originalValue = originalValue.Replace("【" + columnName + "】", fieldText);
                            }
                        }
                    }
                    // Only text that passes CheckOK is sent to the database, which evaluates it as
                    // a select expression and returns one ssum column.
                    if (!(originalValue.Length <= 0) && CheckOK(originalValue))
                    {
                        var service = new NewService();
                        DataTable sum = service.SearchList(" select " + originalValue + " as ssum");
                        if (!(sum == null || sum.Rows.Count <= 0))
                        {
                            result = sum.Rows[0]["ssum"].ToString();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 校验公式
        /// </summary>
        public bool CheckOK(string scond)
        {
            // Strips the arithmetic operators, dots and parentheses and asks PubShare.IsNumeric
            // about what remains. Example: "2.5*(3-1)" is reduced to "2531" before the check.
            scond = PubShare.ToDBC(scond).Replace("+", "").Replace("-", "").Replace("*", "").Replace("/", "").Replace(".",
                "").Replace
                    ("(", "").Replace(
                        ")", "");
            return PubShare.IsNumeric(scond);
        }

        /// <summary>
        /// Finds the generated control with the given lower-case name among the panels directly
        /// inside groupBox1; the last match wins and an empty string means none was found.
        /// </summary>
        private string GetFieldText(string fieldName)
        {
            string result = string.Empty;
            foreach (Control control in groupBox1.Controls)
            {
                if (control is Panel)
                {
                    var panel = (Panel)control;
                    foreach (Control control2 in panel.Controls)
                    {
                        // Matching is on the exact runtime type name, so only plain TextBox and
                        // ComboBox controls are read, not subclasses such as CheckBoxComboBox.
                        switch (control2.GetType().Name)
                        {
                            case "TextBox":
                                if (control2.Name.ToLower().Equals(fieldName))
                                {
                                    var trtext = control2 as TextBox;
                                    result = trtext.Text;
                                }
                                break;
                            case "ComboBox":
                                if (control2.Name.ToLower().Equals(fieldName))
                                {
                                    ComboBox combo = control2 as ComboBox;
                                    result = combo.Text;
                                }
                                break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Each click hands the combo to a new NewService, whose ComboBoxClick handles it.
        /// </summary>
        private void cmbbox_Click(object sender, EventArgs e)
        {
            var combo = (ComboBox)sender;
            var service = new NewService();
            service.ComboBoxClick(combo);
            service = null;
            combo = null;
        }

        private void txtbox_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// View hides the submit button and labels the cancel button as close; add hides the mode
        /// label, since a new record has no view mode to switch to.
        /// </summary>
        private void SetActMode()
        {
            switch (act)
            {
                case "view":
                    lblactModo.Text = ("   浏览状态");
                    lblactModo.Visible = true;
                    btnSubmit.Visible = false;
                    btnCancle.Text = "关闭";
                    return;
                case "add":
                    lblactModo.Text = ("   编辑状态");
                    lblactModo.Visible = false;
                    btnSubmit.Visible = true;
                    btnCancle.Text = "取消";
                    return;
            }
            // Any other act, such as update, ends up here; the label's visibility is left as it
            // was.
            lblactModo.Text = ("   编辑状态");
            btnSubmit.Visible = true;
            btnCancle.Text = "取消";
        }

        /// <summary>
        /// In view mode the button only closes; otherwise the save runs only when
        /// DefaultAuthor.EnableAuthor returns true.
        /// </summary>
        protected void BtnSubmitClick(object sender, EventArgs e)
        {
            if (!(act.Equals("view")))
            {
                if (DefaultAuthor.EnableAuthor())
                {
                    SaveData();
                }
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// 保存下拉框选中值
        /// </summary>
        private void SaveComboValues()
        {
            // Collects the SelectedValue of every plain ComboBox in the generated panels and saves
            // them to t_qzn_db in a separate call, made by SaveData only after the main save
            // succeeded.
            var clist = new List<ColumnEntity>();
            clist.Clear();
            bool error = false;
            foreach (Control control in groupBox1.Controls)
            {
                if (control is Panel)
                {
                    if (error)
                    {
                        break;
                    }
                    var panel = (Panel)control;
                    foreach (Control control1 in panel.Controls)
                    {
                        var cf = new ColumnEntity();
                        switch (control1.GetType().Name)
                        {
                            case "ComboBox":

                                cf.ColumnName = (control1.Name);
                                var combo = control1 as ComboBox;
                                // When nothing is selected ColumnValue is not assigned, but the
                                // entity is still added with its name.
                                if (!(combo.SelectedValue == null || combo.SelectedValue.ToString().Length <= 0))
                                {
                                    cf.ColumnValue = combo.SelectedValue.ToString();
                                }
                                clist.Add(cf);
                                break;
                        }
                        cf = null;
                    }
                }
            }
            if (!error)
            {
                var service = new NewService();
                string strwhere = "";
                // The save type is the mode with "con" appended, for example "addcon" or
                // "updatecon".
                string type = (act + "con");
                if (!(service.SaveData_NewEntity(clist, "t_qzn_db", strwhere, type)))
                {
                }
                service = null;
            }
        }

        /// <summary>
        /// 编辑状态保存资料
        /// </summary>
        private void SaveData()
        {
            // Builds one ColumnEntity per input control, stopping at the first panel after a
            // validation error, and saves only when every panel passed.
            var clist = new List<ColumnEntity>();
            clist.Clear();
            bool error = false;
            foreach (Control control in groupBox1.Controls)
            {
                if (control is Panel)
                {
                    if (error)
                    {
                        break;
                    }
                    var panel = (Panel)control;
                    string title = "";
                    string caption = "";
                    // Within a panel the Label must come before its input control in Controls,
                    // because the label's text sets the title and caption the following controls
                    // use.
                    foreach (Control control1 in panel.Controls)
                    {
                        var cf = new ColumnEntity();
                        switch (control1.GetType().Name)
                        {
                            case "Label":
                                title = control1.Text;
                                // A "(*)" in the title marks a required field; the caption drops
                                // it and either colon, so "单价(*)：" gives "单价" for the messages.
                                caption = title.Replace("(*)", "").Replace("：", "").Replace(":", "");
                                cf.ColumnName = (caption);
                                break;

                            case "TextBox":

                                cf.ColumnName = control1.Name;
                                cf.Mapfield = control1.Name;
                                if (!(control1.Text == null || control1.Text.Trim().Length <= 0))
                                {
                                    // Non-blank text is rewritten in the control itself, so the
                                    // user sees the filtered value even if the save later fails.
                                    control1.Text = PubShare.FilterCode(PubShare.ToDBC(control1.Text));
                                }
                                cf.ColumnValue = (control1.Text);

                                // Text of 200 characters or more is rejected with a warning and
                                // focus moves to that box.
                                if (control1.Text.Length >= 200)
                                {
                                    MessageBox.Show(caption + "字数超过限制！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    cf.ColumnValue = ("");
                                    error = true;
                                    control1.Focus();
                                }
                                else
                                {
                                    // A required field that is empty sets error, which stops the
                                    // walk at the next panel and skips the save.
                                    if ((title.IndexOf("(*)") >= 0) && (control1.Text.Length <= 0))
                                    {
                                        MessageBox.Show("请输入" + caption + "！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        error = true;
                                        control1.Focus();
                                    }
                                    else
                                    {
                                        clist.Add(cf);
                                    }
                                }
                                break;

                            case "ComboBox":

                                cf.ColumnName = control1.Name;
                                cf.Mapfield = control1.Name;
                                if (!(control1.Text == null || control1.Text.Trim().Length <= 0))
                                {
                                    control1.Text = PubShare.FilterCode(PubShare.ToDBC(control1.Text));
                                }
                                cf.ColumnValue = (control1.Text);

                                if ((title.IndexOf("(*)") >= 0) && (control1.Text.Length <= 0))
                                {
                                    MessageBox.Show("请选择" + caption + "！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    error = true;
                                    control1.Focus();
                                }
                                else
                                {
                                    clist.Add(cf);
                                }
                                break;

                            case "CheckBoxComboBox":
                                cf.ColumnName = control1.Name;
                                cf.Mapfield = control1.Name;
                                if (!(control1.Text == null || control1.Text.Trim().Length <= 0))
                                {
                                    control1.Text = PubShare.FilterCode(PubShare.ToDBC(control1.Text));
                                }
                                cf.ColumnValue = (control1.Text);

                                if ((title.IndexOf("(*)") >= 0) && (control1.Text.Length <= 0))
                                {
                                    MessageBox.Show("请选择" + caption + "！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    error = true;
                                    control1.Focus();
                                }
                                else
                                {
                                    clist.Add(cf);
                                }
                                break;

                            // Date text is taken as displayed, without the filtering the text and
                            // combo cases apply.
                            case "DateTimePicker":
                                cf.ColumnName = control1.Name;
                                cf.Mapfield = control1.Name;
                                cf.ColumnValue = control1.Text;

                                if ((title.IndexOf("(*)") >= 0) && (control1.Text.Length <= 0))
                                {
                                    MessageBox.Show("请选择" + caption + "！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    error = true;
                                    control1.Focus();
                                }
                                else
                                {
                                    clist.Add(cf);
                                }
                                break;

                            case "CheckBox":

                                if (control1 is CheckBox)
                                {
                                    var chk = control1 as CheckBox;
                                    cf.ColumnName = cf.Mapfield = control1.Name;
                                    // A check box is never required and stores bool.ToString(), so
                                    // "True" or "False".
                                    cf.ColumnValue = (chk.Checked.ToString());
                                    clist.Add(cf);
                                }
                                break;
                        }
                        cf = null;
                    }
                }
            }
            if (!error)
            {
                var service = new NewService();
                // Line breaks in the remark become <br>, which FormEditNewLoad turns back into
                // CRLF.
                string remark = PubShare.FilterCode(PubShare.ToDBC(txtRemark.Text)).Replace("\r\n", "<br>");
                // The form closes with DialogResult.OK only when the save reports success;
                // otherwise it stays open with the entered values.
                if (service.SaveData_NewEntity(clist, PubShare.dtable, remark, act))
                {
                    SaveComboValues();
                    MessageBox.Show("编辑资料成功!", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                service = null;
            }
        }

        protected void BtnCancleClick(object sender, EventArgs e)
        {
            // Resets the shared mode so the next instance opens in view mode unless its caller
            // sets act again.
            act = "view";
            Close();
        }

        /// <summary>
        /// Toggles view and update; in add mode a click keeps add and only reapplies SetActMode.
        /// </summary>
        protected void LblactModoClick(object sender, EventArgs e)
        {
            if (act.Equals("view"))
            {
                act = "update";
                SetActMode();
            }
            else if (act.Equals("add"))
            {
                act = "add";
                SetActMode();
            }
            else
            {
                act = "view";
                SetActMode();
            }
        }

        /// <summary>
        /// Hover handlers swap the button background between the btnok2 and btnok1 images.
        /// </summary>
        private void btnSubmit_MouseMove(object sender, EventArgs e)
        {
            btnSubmit.BackgroundImage = (Resources.btnok2);
        }

        private void btnSubmit_MouseLeave(object sender, MouseEventArgs e)
        {
            btnSubmit.BackgroundImage = (Resources.btnok1);
        }

        private void btnCancle_MouseMove(object sender, EventArgs e)
        {
            btnCancle.BackgroundImage = (Resources.btnok2);
        }

        private void btnCancle_MouseLeave(object sender, MouseEventArgs e)
        {
            btnCancle.BackgroundImage = (Resources.btnok1);
        }

        private void txtRemark_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress is raised before the typed character reaches Text, so this count is the
            // length before the key; the Leave handler shows the final count.
            lblChar.Text = string.Format("已输入{0}个字符", txtRemark.Text.Length.ToString());
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否确定要进行类目设置？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Opens the category setup for the current table; only a confirmed result triggers
                // the rebuild below.
                var frmsetup = new FormSysParam();
                frmsetup.showflag = ("ContentSet");
                frmsetup.cur_dtable = PubShare.dtable;
                if (frmsetup.ShowDialog() == DialogResult.OK)
                {
                    // The generated fields are disposed and removed first so that the reload builds
                    // them from the new category setup; the mode label is kept for the reload to put back.
                    for (int i = groupBox1.Controls.Count - 1; i >= 0; i--)
                    {
                        if (groupBox1.Controls[i] != lblactModo)
                        {
                            groupBox1.Controls[i].Dispose();
                        }
                    }
                    groupBox1.Controls.Clear();
                    FormEditNewLoad(sender, e);
                }
                // The setup dialog is disposed whether or not it was confirmed.
                frmsetup.Dispose();
            }
        }

        private void txtRemark_Leave(object sender, EventArgs e)
        {
            lblChar.Text = string.Format("已输入{0}个字符", txtRemark.Text.Length.ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计代码

        /// <summary>
        /// groupBox1 fills the upper area and receives the generated fields next to lblactModo; the
        /// bottom panel holds the remark box, limited to 1000 characters, and the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditNew));
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblactModo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnSetup = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lblChar = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(613, 474);
            this.panel3.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblactModo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(613, 313);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // lblactModo
            // 
            this.lblactModo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblactModo.ForeColor = System.Drawing.Color.Blue;
            this.lblactModo.Image = ((System.Drawing.Image)(resources.GetObject("lblactModo.Image")));
            this.lblactModo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblactModo.Location = new System.Drawing.Point(524, 0);
            this.lblactModo.Name = "lblactModo";
            this.lblactModo.Size = new System.Drawing.Size(83, 17);
            this.lblactModo.TabIndex = 0;
            this.lblactModo.Text = "   浏览模式";
            this.lblactModo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblactModo.Click += new System.EventHandler(this.LblactModoClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 313);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(613, 161);
            this.panel1.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.lblChar);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(613, 161);
            this.panel2.TabIndex = 8;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnSetup);
            this.panel4.Controls.Add(this.btnCancle);
            this.panel4.Controls.Add(this.btnSubmit);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(347, 123);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(266, 38);
            this.panel4.TabIndex = 11;
            // 
            // btnSetup
            // 
            this.btnSetup.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetup.FlatAppearance.BorderSize = 0;
            this.btnSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetup.ForeColor = System.Drawing.Color.Blue;
            this.btnSetup.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSetup.Location = new System.Drawing.Point(3, 7);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(80, 25);
            this.btnSetup.TabIndex = 12;
            this.btnSetup.Text = "[类目设置]";
            this.btnSetup.UseVisualStyleBackColor = false;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.BackColor = System.Drawing.Color.Transparent;
            this.btnCancle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancle.BackgroundImage")));
            this.btnCancle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancle.FlatAppearance.BorderSize = 0;
            this.btnCancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancle.ForeColor = System.Drawing.Color.White;
            this.btnCancle.Location = new System.Drawing.Point(179, 11);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(70, 21);
            this.btnCancle.TabIndex = 1;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = false;
            this.btnCancle.Click += new System.EventHandler(this.BtnCancleClick);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubmit.BackgroundImage")));
            this.btnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmit.FlatAppearance.BorderSize = 0;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSubmit.Location = new System.Drawing.Point(103, 11);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(70, 21);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.BtnSubmitClick);
            // 
            // lblChar
            // 
            this.lblChar.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblChar.Location = new System.Drawing.Point(197, 126);
            this.lblChar.Name = "lblChar";
            this.lblChar.Size = new System.Drawing.Size(122, 23);
            this.lblChar.TabIndex = 10;
            this.lblChar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(12, 126);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "仅限1000个以内字符";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtRemark);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(613, 123);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "备注";
            // 
            // txtRemark
            // 
            this.txtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemark.Location = new System.Drawing.Point(3, 17);
            this.txtRemark.MaxLength = 1000;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRemark.Size = new System.Drawing.Size(607, 103);
            this.txtRemark.TabIndex = 3;
            this.txtRemark.Leave += new System.EventHandler(this.txtRemark_Leave);
            this.txtRemark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRemark_KeyPress);
            // 
            // FormEditNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(613, 474);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditNew";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加资料";
            this.Load += new System.EventHandler(this.FormEditNewLoad);
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
