/*
 * Lists the defined modules and lets the user add, rename, hide, delete, or set up fields for each
 * one. MethodLoad binds the grid to GetNewNameList(SystemEnum.Param_DefineList, "1") and adds
 * three image columns that act as buttons, a status checkbox, the remark as module name, and
 * hidden paramname and paramvalue columns. A cell click first stores the row's paramname in the
 * shared static PubShare.dtable, then acts on the clicked column: field setup through
 * FormSysParam, deletion through FormNewName, or renaming through tabpageName. The grid is rebuilt
 * after a rename, add or delete that returns OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Com.TELMEBEX.AppCode;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;


using Com.TELMEBEX.Forms;

using Com.TELMEBEX.Properties;
using Com.DataScript.Properties;

namespace Com.TELMEBEX.Forms.SysParam
{
	public class FormModel : Form
	{
		
		#region 事件响应
        public FormModel()
        {
            InitializeComponent();
        }

        private void MethodLoad()
        {
            // Columns are added on every call, so the grid is cleared first to keep reloads from
            // duplicating them.
            this.dataGridView1.DataSource = null;
            this.dataGridView1.Columns.Clear();
            this.dataGridView1.Rows.Clear();
            // Only the columns added below appear; fields of the bound data that have no column
            // stay out of view.
            this.dataGridView1.AutoGenerateColumns = false;

            Com.TELMEBEX.AppCode.NewSys.NewService pService = new Com.TELMEBEX.AppCode.NewSys.NewService();
            
            NewService.pageflag = 0;
            this.dataGridView1.DataSource = pService.GetNewNameList(SystemEnum.Param_DefineList,"1");
            
            pService = null;

            WinControl.SetDataGridViewStyle(this.dataGridView1);

            WinControl.AddImageColumn("EditImage", this.dataGridView1, "", "编辑", Resources.Pen , 40, true, true);
            WinControl.AddImageColumn("DeleImage", this.dataGridView1, "", "删除", Resources.Cross, 40, true, true);
            WinControl.AddImageColumn("setfield", this.dataGridView1, "", "类目", Resources.PageConfig, 40, true, true);
            WinControl.AddCheckBoxColumn("status", this.dataGridView1, "隐藏", "status", 40, true);
            
            WinControl.AddTextBoxColumn("remark", this.dataGridView1, "模块名称", "remark", 200, true, false, DataGridViewAutoSizeColumnMode.None, DataGridViewContentAlignment.MiddleCenter);
            WinControl.AddTextBoxColumn("paramname", this.dataGridView1, "内部表名", "paramname", 0, false , false, DataGridViewAutoSizeColumnMode.None, DataGridViewContentAlignment.MiddleCenter);
            WinControl.AddTextBoxColumn("paramvalue", this.dataGridView1, "内部启用", "paramvalue", 0, false, false, DataGridViewAutoSizeColumnMode.None, DataGridViewContentAlignment.MiddleCenter);

            this.dataGridView1.RowHeadersVisible = true;
            
            // Runs after all columns are added.
            WinControl.SetDataGridViewColumnSortMode(this.dataGridView1);
        }

        private void FormModel_Load(object sender, EventArgs e)
        {
            this.MethodLoad();
        }

        protected void DgvNewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView theDataGridView = (DataGridView)sender;
            // Clicks on the header row (RowIndex -1) and clicks on an empty grid end here.
            if (theDataGridView == null || theDataGridView.RowCount <= 0 || e.RowIndex < 0)
            {
                return;
            }
            // Set on every click, even in the text columns, so PubShare.dtable names the last
            // clicked row's table whenever a dialog opens.
            PubShare.dtable = ((DataRowView)theDataGridView.Rows[e.RowIndex].DataBoundItem).Row["paramname"].ToString();
            string moduleName = ((DataRowView)theDataGridView.Rows[e.RowIndex].DataBoundItem).Row["remark"].ToString();
            
            if (e.RowIndex >= 0 && e.ColumnIndex == theDataGridView.Columns["setfield"].Index)
            {
                FormSysParam fieldSetup = new FormSysParam();
                fieldSetup.showflag = "ContentSet";
                fieldSetup.cur_dtable = PubShare.dtable;
                fieldSetup.ShowDialog();
                fieldSetup.Dispose();
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == theDataGridView.Columns["DeleImage"].Index)
            {
                // Passes only "del"; PubShare.dtable holds the clicked row's paramname while
                // FormNewName is open.
                this.AddModel("del");
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == theDataGridView.Columns["EditImage"].Index)
            {
                Com.TELMEBEX.Forms.NewSys.tabpageName form = new Com.TELMEBEX.Forms.NewSys.tabpageName();
                form.stable = PubShare.dtable;
                form.idname = moduleName;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.MethodLoad();
                }
                form.Dispose();
            }
        }

        /// <summary>
        /// Shows FormNewName in the given mode, "add" or "del" here. On OK, an add goes straight on
        /// to field setup for the table then named in PubShare.dtable, and both modes rebuild the
        /// grid. Any other result changes nothing here.
        /// </summary>
        private void AddModel(string fDealType)
        {
            FormNewName nameForm = new FormNewName();
            nameForm.act = fDealType;
            if (nameForm.ShowDialog() == DialogResult.OK)
            {
                if ( fDealType.Equals("add") )
                {
                    FormSysParam fieldSetup = new FormSysParam();
                    fieldSetup.showflag = "ContentSet";
                    fieldSetup.cur_dtable = PubShare.dtable;
                    fieldSetup.ShowDialog();
                    fieldSetup.Dispose();
                }
                this.MethodLoad();
            }
            nameForm.Dispose();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddModel("add");
        }

        
        private void button2_Click(object sender, EventArgs e)
        {
            // Closes without reloading or saving anything.
            this.Close();
        }

        #region "添加行头部序列号"
        /// <summary>
        /// Draws the 1-based row number in each row header, 10 pixels right and 4 down from the
        /// row's top-left corner; row index 0 shows "1".
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(dataGridView1.RowHeadersDefaultCellStyle.ForeColor);
            e.Graphics.DrawString((e.RowIndex + 1).ToString(System.Globalization.CultureInfo.CurrentUICulture), dataGridView1.DefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            brush.Dispose();
        }
        #endregion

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

        /// <summary>
        /// CellClick, not CellContentClick, is wired, so a click anywhere in an image cell triggers
        /// its action.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.btnAdd = new Button();
            this.button2 = new Button();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(559, 373);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.DgvNewCellContentClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(472, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加模块";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(472, 41);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "直接关闭";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // FormModel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(559, 373);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormModel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "模块管理";
            this.Load += new EventHandler(this.FormModel_Load);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region 控件
        private IContainer components = null;
        private DataGridView dataGridView1;
        private Button btnAdd;
        private Button button2;
       
        #endregion

    }
}
