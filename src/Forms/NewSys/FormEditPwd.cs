using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;

namespace Com.TELMEBEX.Forms.NewSys
{
    /// <summary>
    /// 修改查询认证密码：原密码与表t_qzn_db22的CF01相符后，将该行的CF01改为新密码
    /// </summary>
    public class FormEditPwd : Form
    {
        public FormEditPwd()
        {
            InitializeComponent();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // The current password is checked the same way SelectAll checks it.
            string strWhere = string.Format("CF01='{0}'", this.txtOldPwd.Text.Replace("'", "''"));
            NewService pService = new NewService();
            // pageflag is static and shared with other GetList callers, so it is set right before
            // this call instead of left as the last caller put it.
            NewService.pageflag = 0;
            DataTable pDataTable = pService.GetList("t_qzn_db22", "tid,CF01", strWhere);
            // A null result and an empty result both count as a wrong old password.
            if (pDataTable == null || pDataTable.Rows.Count <= 0)
            {
                MessageBox.Show("原密码错误！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtOldPwd.Focus();
                return;
            }
            // The new password is checked only after the old one matches. Only empty is refused,
            // and a new password equal to the old one passes.
            if (this.txtNewPwd.Text.Length <= 0)
            {
                MessageBox.Show("请输入新密码！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtNewPwd.Focus();
                return;
            }

            // The module row update goes by NewService.Tid, the list's selected row, so it is
            // pointed at the password row for this save and then given back.
            List<ColumnEntity> clist = new List<ColumnEntity>();
            ColumnEntity cf = new ColumnEntity();
            cf.ColumnName = "CF01";
            cf.ColumnValue = this.txtNewPwd.Text;
            clist.Add(cf);
            string oldTid = NewService.Tid;
            // If several rows hold the old password, only the first row is changed.
            NewService.Tid = pDataTable.Rows[0]["tid"].ToString();
            bool result;
            try
            {
                result = pService.SaveData_NewEntity(clist, "t_qzn_db22", null, "update");
            }
            finally
            {
                // Tid is put back in finally, so it is restored even when the save throws.
                NewService.Tid = oldTid;
            }
            // A false result leaves the dialog open with no message.
            if (result)
            {
                MessageBox.Show("密码修改成功！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtOldPwd = new TextBox();
            this.txtNewPwd = new TextBox();
            this.btnSubmit = new Button();
            this.btnCancle = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Text = "原密码：";
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.Location = new Point(80, 15);
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '*';
            this.txtOldPwd.Size = new Size(164, 21);
            this.txtOldPwd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Text = "新密码：";
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new Point(80, 48);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new Size(164, 21);
            this.txtNewPwd.TabIndex = 2;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new Point(93, 87);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(70, 21);
            this.btnSubmit.TabIndex = 3;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new Point(169, 87);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new Size(70, 21);
            this.btnCancle.TabIndex = 4;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new EventHandler(this.btnCancle_Click);
            // 
            // FormEditPwd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(256, 120);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnCancle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditPwd";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox txtOldPwd;
        private TextBox txtNewPwd;
        private Button btnSubmit;
        private Button btnCancle;
        #endregion
    }
}
