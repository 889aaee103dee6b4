/*
 * Renames a module and sets its hidden flag. The caller sets stable to the module's table and
 * idname to its current name before showing. Load puts idname in the text box and ticks the box
 * from the status column of the first row that GetMainTabNameList returns for stable. The OK
 * button reloads that row, writes the trimmed text as its remark, stores the checkbox as status,
 * and closes with DialogResult OK. A second button opens FormSysParam for the same table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.Forms.SysParam;


namespace Com.TELMEBEX.Forms.NewSys
{
    public class tabpageName : Form
    {
        public tabpageName()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.textBox1.Text != "")
            {
                NewService pService = new NewService();
                // Only row 0 of the result is used.
                DataTable theDataTable = pService.GetMainTabNameList(this.stable);  //参数列表
                if (theDataTable != null && theDataTable.Rows.Count > 0)
                {
                    SysParamEntity sysEntity = new SysParamEntity();

                    sysEntity.TID = theDataTable.Rows[0]["tid"].ToString();
                    sysEntity.MEMBERID = theDataTable.Rows[0]["memberid"].ToString();
                    sysEntity.PARAMGROUP = theDataTable.Rows[0]["paramgroup"].ToString();
                    sysEntity.PARAMNAME = theDataTable.Rows[0]["paramname"].ToString();
                    sysEntity.PARAMVALUE = theDataTable.Rows[0]["paramvalue"].ToString();
                    sysEntity.REMARK = theDataTable.Rows[0]["remark"].ToString();

                    // The remark just read is replaced by the new name; the other fields are
                    // passed back as read.
                    sysEntity.REMARK = this.textBox1.Text.Trim();
                    // Nothing is written when the row has no tid, but the form still closes with
                    // OK.
                    if (sysEntity.TID != null && sysEntity.TID.Length > 0)
                    {
                        SysParamService paramService = new SysParamService();
                        paramService.UpdateRemarkParam(sysEntity);

                        string fields = "field:'{0}',fvalue:'{1}'";
                        // Checked.ToString() yields "True" or "False", the text that Load later
                        // passes to Convert.ToBoolean. Example: strSet becomes
                        // field:'status',fvalue:'True'.
                        string strSet = string.Format(fields, "status", this.chkBox.Checked.ToString());
                        paramService.UpdateStatusParam(strSet, this.stable);

                        paramService = null;
                    }
                    sysEntity = null;
                }
                theDataTable = null;
                this.Close();

                // Set after Close; FormModel reloads its list only when ShowDialog returns OK.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("请输入模块新名称！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        //状态
        private void tabpageName_Load(object sender, EventArgs e)
        {
            this.textBox1.Text = this.idname;

            NewService pService = new NewService();
            DataTable theDataTable = pService.GetMainTabNameList(this.stable);  //参数列表
            if (theDataTable != null && theDataTable.Rows.Count >0)
            {
                string val = theDataTable.Rows[0]["status"].ToString();
                // Convert.ToBoolean accepts only "True" or "False" text (any case, surrounding
                // spaces allowed); any other text, including empty, throws FormatException.
                chkBox.Checked = Convert.ToBoolean(val);
            }
            if (theDataTable != null)
            {
                theDataTable.Dispose();
            }
            pService = null;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            FormSysParam forms = new FormSysParam();
            forms.showflag = "ContentSet";
            forms.cur_dtable = this.stable;
            forms.ShowDialog();
            forms.Dispose();
        }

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
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.button1 = new Button();
            this.chkBox = new CheckBox();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new Point(115, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(154, 26);
            this.textBox1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new Point(30, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(131, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "新模块名称：";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button1
            // 
            this.button1.BackColor = Color.SteelBlue;
            this.button1.ForeColor = Color.WhiteSmoke;
            this.button1.Location = new Point(194, 120);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "确 定";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // chkBox
            // 
            this.chkBox.Location = new Point(115, 61);
            this.chkBox.Name = "chkBox";
            this.chkBox.Size = new Size(154, 24);
            this.chkBox.TabIndex = 25;
            this.chkBox.Text = "隐藏，暂不显示";
            this.chkBox.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.BackColor = Color.SteelBlue;
            this.button2.ForeColor = Color.WhiteSmoke;
            this.button2.Location = new Point(30, 120);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 26;
            this.button2.Text = "设置字段";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // tabpageName
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(303, 155);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.chkBox);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "tabpageName";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "模块名称更名";
            this.Load += new EventHandler(this.tabpageName_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private Button button2;
        private CheckBox chkBox;

        /// <summary>
        /// Table name of the module, passed by both handlers to the services and to FormSysParam.
        /// </summary>
        public string stable="";
        /// <summary>
        /// Current module name, shown in the text box on load.
        /// </summary>
        public string idname="";

        private Label label1;
        private TextBox textBox1;
        private Button button1;
        #endregion
    }
}
