using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.Properties;

namespace Com.TELMEBEX.Forms.SysParam
{
    /// <summary>
    /// 类目设置：列出模块的字段，新增、修改、删除字段
    /// </summary>
    public class FormSysParam : Form
    {
        /// <summary>
        /// 调用方传 "ContentSet"（类目设置）
        /// </summary>
        public string showflag = "";
        /// <summary>
        /// 要设置类目的模块表
        /// </summary>
        public string cur_dtable = "";
        /// <summary>
        /// 类目有增删改时，关闭窗体返回 DialogResult.OK
        /// </summary>
        private bool changed = false;

        #region 事件响应
        public FormSysParam()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 列出模块的类目
        /// </summary>
        private void MethodLoad()
        {
            // MethodLoad runs again after each change. Without clearing, every reload would add a
            // second set of the four columns below.
            this.dataGridView1.DataSource = null;
            this.dataGridView1.Columns.Clear();
            // With this off, only the columns added below show, not every field that GetColumnList
            // returns.
            this.dataGridView1.AutoGenerateColumns = false;

            ColumnService service = new ColumnService();
            // Quotes in the table name are doubled so the filter stays one string literal.
            this.dataGridView1.DataSource = service.GetColumnList("datatable='" + cur_dtable.Replace("'", "''") + "'");
            service = null;

            WinControl.SetDataGridViewStyle(this.dataGridView1);
            WinControl.AddImageColumn("EditImage", this.dataGridView1, "", "编辑", Resources.Pen, 40, true, true);
            WinControl.AddImageColumn("DeleImage", this.dataGridView1, "", "删除", Resources.Cross, 40, true, true);
            WinControl.AddTextBoxColumn("columnName", this.dataGridView1, "类目名称", "columnName", 150, true);
            WinControl.AddTextBoxColumn("columnValue", this.dataGridView1, "类目内容", "columnValue", 250, true);
        }

        private void FormSysParam_Load(object sender, EventArgs e)
        {
            this.MethodLoad();
        }

        private void FormSysParam_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changed)
            {
                // One successful add, edit or delete is enough for the caller to get OK, even if
                // later actions fail.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 打开类目编辑窗体，Action "0" 添加，"1" 修改
        /// </summary>
        private void ShowField(string action, ColumnEntity entity)
        {
            FormField form = new FormField();
            form.Action = action;
            form.ColumnEntity = entity;
            // Only OK from FormField counts as a change. ShowDialog does not dispose the form on
            // close, hence the Dispose below.
            if (form.ShowDialog() == DialogResult.OK)
            {
                changed = true;
                this.MethodLoad();
            }
            form.Dispose();
        }

        /// <summary>
        /// 添加类目：取本模块尚未使用的第一个映射字段，全部用完时为空
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // This is null before anything is bound. Then the first entry of mapfieldList is
            // taken.
            DataTable dt = (DataTable)this.dataGridView1.DataSource;
            // The static is reset so a field picked on an earlier click does not carry over. It
            // stays empty when every field is used.
            ColumnService.mapfieldNew = "";
            // The list order decides which free field is taken. With "a,b,c" and a and c in use, b
            // is picked.
            foreach (string mapfield in ColumnService.mapfieldList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (dt == null || dt.Select("mapfield='" + mapfield + "'").Length == 0)
                {
                    ColumnService.mapfieldNew = mapfield;
                    break;
                }
            }
            ColumnEntity entity = new ColumnEntity();
            entity.Mapfield = ColumnService.mapfieldNew;
            this.ShowField("0", entity);
        }

        /// <summary>
        /// 编辑或删除所点的类目
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header gives RowIndex -1.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The grid is bound to a DataTable, so each row is a DataRowView.
            DataRow row = ((DataRowView)this.dataGridView1.Rows[e.RowIndex].DataBoundItem).Row;
            if (e.ColumnIndex == this.dataGridView1.Columns["EditImage"].Index)
            {
                ColumnEntity entity = new ColumnEntity();
                entity.Tid = row["tid"].ToString();
                entity.ColumnName = row["columnName"].ToString();
                entity.ColumnValue = row["columnValue"].ToString();
                entity.Styleid = row["styleid"].ToString();
                entity.Mapfield = row["mapfield"].ToString();
                entity.Datatable = row["datatable"].ToString();
                entity.Memberid = row["memberid"].ToString();
                entity.Fromdb = row["viewperm"].ToString();
                entity.Formfield = row["postperm"].ToString();
                // 库中存 1/0，FormField 按 "true"/"false" 读取
                entity.Status = ToFlag(row["status"]);
                entity.InputEnable = ToFlag(row["inputenable"]);
                entity.SearchEnable = ToFlag(row["searchEnable"]);
                entity.RemoveEnable = ToFlag(row["removeenable"]);
                entity.Threads = ToFlag(row["threads"]);
                this.ShowField("1", entity);
            }
            else if (e.ColumnIndex == this.dataGridView1.Columns["DeleImage"].Index)
            {
                // removeenable 0 为系统类目，不可以删除
                if (row["removeenable"].ToString().Equals("0"))
                {
                    MessageBox.Show("系统类目不可以删除！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (MessageBox.Show("是否确定删除类目“" + row["columnName"].ToString() + "”？", "信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ColumnService service = new ColumnService();
                    // The delete is keyed by mapfield, not tid. A freed mapfield can be picked
                    // again by the add button.
                    if (service.DelColumn(row["mapfield"].ToString()))
                    {
                        changed = true;
                        this.MethodLoad();
                    }
                    else
                    {
                        MessageBox.Show("抱歉，删除失败！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    service = null;
                }
            }
        }

        private static string ToFlag(object value)
        {
            // Only "1" gives "true". DBNull, "0" and anything else give "false".
            return value.ToString().Equals("1") ? "true" : "false";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 窗体设计
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.btnAdd = new Button();
            this.btnClose = new Button();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(560, 373);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(572, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加类目";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(572, 41);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FormSysParam
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(659, 373);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSysParam";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "类目设置";
            this.Load += new EventHandler(this.FormSysParam_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormSysParam_FormClosing);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 控件
        private IContainer components = null;
        private DataGridView dataGridView1;
        private Button btnAdd;
        private Button btnClose;
        #endregion
    }
}
