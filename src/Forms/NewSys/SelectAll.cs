/*
 * Asks for a password and checks it against the CF01 values in table t_qzn_db22. On a match it
 * sets UCNew.isAdmin and closes with DialogResult OK. Otherwise it shows an error and stays open
 * for another try. A link opens FormEditPwd.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Com.TELMEBEX.AppCode.NewSys;

namespace Com.TELMEBEX.Forms.NewSys
{
    public class SelectAll : Form
    {
        public SelectAll()
        {
            InitializeComponent();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Doubling single quotes keeps the typed text inside the quoted literal.
            string strWhere = string.Format("CF01='{0}'", this.textBox1.Text.Replace("'", "''"));

            NewService pService = new NewService();
            DataTable pDataTable = pService.GetList("t_qzn_db22", "CF01", strWhere);
            if (pDataTable != null && pDataTable.Rows.Count > 0 ) {
                // Static flag on UCNew, which stays set after this form closes.
                UCNew.isAdmin = true;
                MessageBox.Show("审核通过！", "友情提示", MessageBoxButtons.OK,MessageBoxIcon.Information);                
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else {
                MessageBox.Show("密码错误！","友情提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without setting OK, so ShowDialog does not return OK.
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            FormEditPwd editPwd = new FormEditPwd();
            editPwd.ShowDialog();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectAll));
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.btnCancle = new Button();
            this.btnSubmit = new Button();
            this.linkLabel1 = new LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入密码：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(14, 45);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new Size(230, 21);
            this.textBox1.TabIndex = 1;
            // 
            // btnCancle
            // 
            this.btnCancle.BackColor = Color.Transparent;
            this.btnCancle.BackgroundImage = ((Image)(resources.GetObject("btnCancle.BackgroundImage")));
            this.btnCancle.Cursor = Cursors.Hand;
            this.btnCancle.FlatAppearance.BorderSize = 0;
            this.btnCancle.FlatStyle = FlatStyle.Flat;
            this.btnCancle.ForeColor = Color.White;
            this.btnCancle.Location = new Point(169, 87);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(70, 21);
            this.btnCancle.TabIndex = 5;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = false;
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackgroundImage = ((Image)(resources.GetObject("btnSubmit.BackgroundImage")));
            this.btnSubmit.Cursor = Cursors.Hand;
            this.btnSubmit.FlatAppearance.BorderSize = 0;
            this.btnSubmit.FlatStyle = FlatStyle.Flat;
            this.btnSubmit.ForeColor = Color.White;
            this.btnSubmit.ImageAlign = ContentAlignment.TopLeft;
            this.btnSubmit.Location = new Point(93, 87);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(70, 21);
            this.btnSubmit.TabIndex = 6;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(12, 91);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(53, 12);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "修改密码";
            this.linkLabel1.Click += new EventHandler(this.linkLabel1_Click);
            // 
            // SelectAll
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(256, 120);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "SelectAll";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "查询认证";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBox1;
        private Button btnCancle;
        private Button btnSubmit;
        private LinkLabel linkLabel1;
        #endregion
    }
}
