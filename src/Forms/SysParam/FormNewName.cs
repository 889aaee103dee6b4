/*
 * Dialog that names a new custom module or deletes one for the table in PubShare.dtable. The
 * caller sets act before showing it. With "del", the form shows the current name read-only and
 * deletes the module on confirmation. With any other value, it proposes a new name and saves it
 * into several parameter groups. A successful path ends with DialogResult OK; a close from Load or
 * Cancel leaves it unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.DataScript;
using Com.DataScript.Properties;

using Com.TELMEBEX.AppCode;
namespace Com.TELMEBEX.Forms.SysParam
{	
	public class FormNewName : Form
	{
		private GroupBox groupBox1;
		private Button btnCancle;
		private Button btnSubmit;
		private Label label1;
		private TextBox txtNewName;
		public string act = "add";
		/// <summary>
		/// Static, so the last saved name stays readable after the dialog closes; it starts as
		/// 自定义系统模块.
		/// </summary>
		public static string newname = "自定义系统模块";
		
		public FormNewName()
		{
			InitializeComponent();
		}
		
		protected  void BtnCancleClick(object sender, EventArgs e)
		{
			this.Close();
		}
		
		protected  void BtnSubmitClick(object sender, EventArgs e)
		{
			if (act.Equals("del")) {
                if (MessageBox.Show("是否确定真的删除模块？\r\n\r\n注意：删除模块后该模块的自定义字段配置和数据将全部清空。", "信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    SysParamService editService = new SysParamService();
                    SysParamEntity toEntity = new SysParamEntity();
                    toEntity.MEMBERID = PubShare.Memberid;
                    toEntity.PARAMNAME = PubShare.dtable;
                    toEntity.PARAMVALUE = "1";
                    // The remark strips t_qzn_db from the table name, so t_qzn_db3 gives 新模块3.
                    toEntity.REMARK = "新模块" + PubShare.dtable.Replace("t_qzn_db", "");
                    editService.DelModel(PubShare.dtable, toEntity);
                    // After deletion, the current table falls back to the default module t_kh_cf.
                    PubShare.dtable = "t_kh_cf";
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            } else {
                if (txtNewName.Text.Length > 0) {
                    newname = txtNewName.Text;
                    SysParamService editService = new SysParamService();
                    SysParamEntity toEntity = new SysParamEntity();
                    toEntity.MEMBERID = PubShare.Memberid;
                    toEntity.PARAMNAME = PubShare.dtable;
                    toEntity.PARAMVALUE = "1";
                    toEntity.REMARK = newname;

                    //基本信息列表名称
                    toEntity.PARAMGROUP = SystemEnum.Param_DefineList;
                    editService.UpdateModelParam(PubShare.dtable, toEntity);

                    toEntity.PARAMGROUP = SystemEnum.Param_DefineList;
                    editService.UpdateSystemName(PubShare.dtable, SystemEnum.Param_DefineList, toEntity);

                    toEntity.PARAMGROUP = SystemEnum.Param_MainMenu;
                    editService.UpdateSystemName(PubShare.dtable, SystemEnum.Param_DefineList, toEntity);

                    toEntity.PARAMGROUP = SystemEnum.Param_SubTabItem;
                    editService.UpdateSystemName(PubShare.dtable, SystemEnum.Param_DefineList, toEntity);


                    DialogResult = DialogResult.OK;
                    this.Close();
                } else {
                    MessageBox.Show("请输入系统模块名称！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewName.Focus();
                }
            }
		}
		
		protected void FormNewNameLoad(object sender, EventArgs e)
		{
			if (act.Equals("del")) {
				Text = "删除模块";
				txtNewName.ReadOnly = true;
				NewService newService = new NewService();
				txtNewName.Text = newService.GetNewName(PubShare.dtable);
				newService = null;
				// The default module t_kh_cf cannot be deleted. The form closes during Load
				// without a DialogResult, so ShowDialog returns Cancel.
				if (PubShare.dtable.Equals("t_kh_cf")) {
					MessageBox.Show("该模块为系统默认模块，不允许删除，建议您不需要可以隐藏！","信息",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					this.Close();
				}
			} else {
				Text = "新增模块";
				NewService newService = new NewService();
				txtNewName.Text = newService.GetNewName();
				txtNewName.ReadOnly = false;
				newService = null;
				// An empty proposed name from GetNewName is read as no free module being left, and
				// the form closes.
				if (txtNewName.Text.Length == 0) {
					MessageBox.Show("您使用的模块已达上限，要获得更多模块请联系商家！","信息",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					this.Close();
				}
			}
		}
		#region InitializeComponent
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		void InitializeComponent()
		{
			this.txtNewName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSubmit = new System.Windows.Forms.Button();
			this.btnCancle = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtNewName
			// 
			this.txtNewName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNewName.Location = new System.Drawing.Point(66, 32);
			this.txtNewName.Name = "txtNewName";
			this.txtNewName.Size = new System.Drawing.Size(115, 21);
			this.txtNewName.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(22, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "名称：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSubmit
			// 
			this.btnSubmit.Location = new System.Drawing.Point(187, 32);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(51, 23);
			this.btnSubmit.TabIndex = 2;
			this.btnSubmit.Text = "确定";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new System.EventHandler(this.BtnSubmitClick);
			// 
			// btnCancle
			// 
			this.btnCancle.Location = new System.Drawing.Point(244, 32);
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Size = new System.Drawing.Size(51, 23);
			this.btnCancle.TabIndex = 3;
			this.btnCancle.Text = "取消";
			this.btnCancle.UseVisualStyleBackColor = true;
			this.btnCancle.Click += new System.EventHandler(this.BtnCancleClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtNewName);
			this.groupBox1.Controls.Add(this.btnSubmit);
			this.groupBox1.Controls.Add(this.btnCancle);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(12, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 74);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "设置";
			// 
			// FormNewName
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 98);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormNewName";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "模块管理";
			this.Load += new System.EventHandler(this.FormNewNameLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
