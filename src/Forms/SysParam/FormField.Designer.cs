namespace Com.TELMEBEX.Forms.SysParam
{
	public partial class FormField : System.Windows.Forms.Form
	{
		private global::Com.TELMEBEX.AppCode.SysParam.ColumnEntity columnEntity;
		private string action;
		private global::System.Windows.Forms.CheckBox chkShow;
		private global::System.Windows.Forms.TabPage tabPage2;
		private global::System.Windows.Forms.TabPage tabPage1;
		private global::System.Windows.Forms.TabControl tabControl1;
		private global::System.Windows.Forms.Label label11;
		private global::System.Windows.Forms.Label label10;
		private global::System.Windows.Forms.Label label9;
		private global::System.Windows.Forms.Label label4;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.Panel panel1;
		private global::System.Windows.Forms.ComboBox cmbFormfield;
		private global::System.Windows.Forms.ComboBox cmbFromdb;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Label label18;
		private global::System.Windows.Forms.Label label19;
		private global::System.Windows.Forms.TextBox txtColumnName;
		private global::System.Windows.Forms.CheckBox chkSearchEnable;
		private global::System.Windows.Forms.Button btnColumnSubmit;
		private global::System.Windows.Forms.CheckBox chkInputEnable;
		private global::System.Windows.Forms.Label lblColumValue;
		private global::System.Windows.Forms.Button btnCancle;
		private global::System.Windows.Forms.TextBox txtColumbValue;
		private global::System.Windows.Forms.GroupBox groupBox1;
		private global::System.Windows.Forms.Label label16;
		private global::System.Windows.Forms.CheckBox chkStatic;
		private global::System.Windows.Forms.Label label7;
		private global::System.Windows.Forms.Label label5;
		private global::System.Windows.Forms.Label label6;
		private global::System.Windows.Forms.ComboBox cmbInput;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.Label label8;
		public Com.TELMEBEX.AppCode.SysParam.ColumnEntity ColumnEntity {
			get {
				return columnEntity;
			}
			set {
				columnEntity = value;
			}
		}
		public string Action {
			get {
				return action;
			}
			set {
				action = value;
			}
		}
		
		private global::System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed; otherwise, false.
		/// </param>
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
			this.chkShow = new global::System.Windows.Forms.CheckBox();
			this.txtColumbValue = new global::System.Windows.Forms.TextBox();
			this.btnCancle = new global::System.Windows.Forms.Button();
			this.lblColumValue = new global::System.Windows.Forms.Label();
			this.chkInputEnable = new global::System.Windows.Forms.CheckBox();
			this.btnColumnSubmit = new global::System.Windows.Forms.Button();
			this.chkSearchEnable = new global::System.Windows.Forms.CheckBox();
			this.txtColumnName = new global::System.Windows.Forms.TextBox();
			this.label19 = new global::System.Windows.Forms.Label();
			this.label18 = new global::System.Windows.Forms.Label();
			this.cmbFromdb = new global::System.Windows.Forms.ComboBox();
			this.label1 = new global::System.Windows.Forms.Label();
			this.cmbFormfield = new global::System.Windows.Forms.ComboBox();
			this.panel1 = new global::System.Windows.Forms.Panel();
			this.groupBox1 = new global::System.Windows.Forms.GroupBox();
			this.label16 = new global::System.Windows.Forms.Label();
			this.chkStatic = new global::System.Windows.Forms.CheckBox();
			this.label7 = new global::System.Windows.Forms.Label();
			this.label5 = new global::System.Windows.Forms.Label();
			this.label6 = new global::System.Windows.Forms.Label();
			this.cmbInput = new global::System.Windows.Forms.ComboBox();
			this.label2 = new global::System.Windows.Forms.Label();
			this.label8 = new global::System.Windows.Forms.Label();
			this.label3 = new global::System.Windows.Forms.Label();
			this.label4 = new global::System.Windows.Forms.Label();
			this.label9 = new global::System.Windows.Forms.Label();
			this.label10 = new global::System.Windows.Forms.Label();
			this.label11 = new global::System.Windows.Forms.Label();
			this.tabControl1 = new global::System.Windows.Forms.TabControl();
			this.tabPage1 = new global::System.Windows.Forms.TabPage();
			this.tabPage2 = new global::System.Windows.Forms.TabPage();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkShow
			// 
			this.chkShow.Location = new global::System.Drawing.Point(17, 23);
			this.chkShow.Name = "chkShow";
			this.chkShow.Size = new global::System.Drawing.Size(79, 24);
			this.chkShow.TabIndex = 26;
			this.chkShow.Text = "是否显示";
			this.chkShow.UseVisualStyleBackColor = true;
			this.chkShow.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.TxtColumnNameKeyPress);
			// 
			// txtColumbValue
			// 
			this.txtColumbValue.ForeColor = global::System.Drawing.Color.Gray;
			this.txtColumbValue.Location = new global::System.Drawing.Point(88, 52);
			this.txtColumbValue.Multiline = true;
			this.txtColumbValue.Name = "txtColumbValue";
			this.txtColumbValue.ScrollBars = global::System.Windows.Forms.ScrollBars.Vertical;
			this.txtColumbValue.Size = new global::System.Drawing.Size(423, 83);
			this.txtColumbValue.TabIndex = 21;
			this.txtColumbValue.Text = "可为空。如果类目名称里需要下拉框选项，那么这里应填写下拉选项的内容，多个选项的内容用“ 、”号隔开。";
			this.txtColumbValue.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.TxtColumbValueKeyPress);
			this.txtColumbValue.Enter += new global::System.EventHandler(this.TxtColumbValueEnter);
			// 
			// btnCancle
			// 
			this.btnCancle.BackColor = global::System.Drawing.Color.SteelBlue;
			this.btnCancle.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnCancle.Location = new global::System.Drawing.Point(433, 333);
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Size = new global::System.Drawing.Size(67, 23);
			this.btnCancle.TabIndex = 25;
			this.btnCancle.Text = "取消";
			this.btnCancle.UseVisualStyleBackColor = false;
			this.btnCancle.Click += new global::System.EventHandler(this.BtnCancleClick);
			// 
			// lblColumValue
			// 
			this.lblColumValue.Location = new global::System.Drawing.Point(22, 54);
			this.lblColumValue.Name = "lblColumValue";
			this.lblColumValue.Size = new global::System.Drawing.Size(85, 15);
			this.lblColumValue.TabIndex = 20;
			this.lblColumValue.Text = "类目内容：";
			this.lblColumValue.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkInputEnable
			// 
			this.chkInputEnable.Location = new global::System.Drawing.Point(17, 48);
			this.chkInputEnable.Name = "chkInputEnable";
			this.chkInputEnable.Size = new global::System.Drawing.Size(79, 24);
			this.chkInputEnable.TabIndex = 22;
			this.chkInputEnable.Text = "是否必填";
			this.chkInputEnable.UseVisualStyleBackColor = true;
			this.chkInputEnable.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.TxtColumnNameKeyPress);
			// 
			// btnColumnSubmit
			// 
			this.btnColumnSubmit.BackColor = global::System.Drawing.Color.SteelBlue;
			this.btnColumnSubmit.ForeColor = global::System.Drawing.Color.WhiteSmoke;
			this.btnColumnSubmit.Location = new global::System.Drawing.Point(360, 333);
			this.btnColumnSubmit.Name = "btnColumnSubmit";
			this.btnColumnSubmit.Size = new global::System.Drawing.Size(67, 23);
			this.btnColumnSubmit.TabIndex = 19;
			this.btnColumnSubmit.Text = "确定";
			this.btnColumnSubmit.UseVisualStyleBackColor = false;
			this.btnColumnSubmit.Click += new global::System.EventHandler(this.BtnColumnSubmitClick);
			// 
			// chkSearchEnable
			// 
			this.chkSearchEnable.Checked = true;
			this.chkSearchEnable.CheckState = global::System.Windows.Forms.CheckState.Checked;
			this.chkSearchEnable.Location = new global::System.Drawing.Point(17, 76);
			this.chkSearchEnable.Name = "chkSearchEnable";
			this.chkSearchEnable.Size = new global::System.Drawing.Size(79, 24);
			this.chkSearchEnable.TabIndex = 18;
			this.chkSearchEnable.Text = "综合搜索";
			this.chkSearchEnable.UseVisualStyleBackColor = true;
			this.chkSearchEnable.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.TxtColumnNameKeyPress);
			// 
			// txtColumnName
			// 
			this.txtColumnName.Location = new global::System.Drawing.Point(88, 16);
			this.txtColumnName.Name = "txtColumnName";
			this.txtColumnName.Size = new global::System.Drawing.Size(109, 21);
			this.txtColumnName.TabIndex = 17;
			this.txtColumnName.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.TxtColumnNameKeyPress);
			// 
			// label19
			// 
			this.label19.Location = new global::System.Drawing.Point(22, 19);
			this.label19.Name = "label19";
			this.label19.Size = new global::System.Drawing.Size(66, 15);
			this.label19.TabIndex = 16;
			this.label19.Text = "类目标题：";
			this.label19.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label18
			// 
			this.label18.ForeColor = global::System.Drawing.Color.Black;
			this.label18.Location = new global::System.Drawing.Point(176, 7);
			this.label18.Name = "label18";
			this.label18.Size = new global::System.Drawing.Size(173, 15);
			this.label18.TabIndex = 37;
			this.label18.Text = "系统中的类目";
			this.label18.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbFromdb
			// 
			this.cmbFromdb.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFromdb.FormattingEnabled = true;
			this.cmbFromdb.Location = new global::System.Drawing.Point(39, 4);
			this.cmbFromdb.Name = "cmbFromdb";
			this.cmbFromdb.Size = new global::System.Drawing.Size(130, 20);
			this.cmbFromdb.TabIndex = 35;
			this.cmbFromdb.SelectionChangeCommitted += new global::System.EventHandler(this.CmbFromdbSelectionChangeCommitted);
			// 
			// label1
			// 
			this.label1.ForeColor = global::System.Drawing.Color.Black;
			this.label1.Location = new global::System.Drawing.Point(1, 7);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(41, 15);
			this.label1.TabIndex = 36;
			this.label1.Text = "取自";
			this.label1.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbFormfield
			// 
			this.cmbFormfield.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFormfield.FormattingEnabled = true;
			this.cmbFormfield.Location = new global::System.Drawing.Point(256, 4);
			this.cmbFormfield.Name = "cmbFormfield";
			this.cmbFormfield.Size = new global::System.Drawing.Size(130, 20);
			this.cmbFormfield.TabIndex = 38;
			// 
			// panel1
			// 
			this.panel1.BackColor = global::System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.cmbFormfield);
			this.panel1.Controls.Add(this.cmbFromdb);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label18);
			this.panel1.Location = new global::System.Drawing.Point(88, 376);
			this.panel1.Name = "panel1";
			this.panel1.Size = new global::System.Drawing.Size(423, 29);
			this.panel1.TabIndex = 39;
			this.panel1.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.chkStatic);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.chkInputEnable);
			this.groupBox1.Controls.Add(this.chkSearchEnable);
			this.groupBox1.Controls.Add(this.chkShow);
			this.groupBox1.Location = new global::System.Drawing.Point(87, 180);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new global::System.Drawing.Size(423, 147);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "可选设置";
			// 
			// label16
			// 
			this.label16.ForeColor = global::System.Drawing.Color.LightSlateGray;
			this.label16.Location = new global::System.Drawing.Point(94, 105);
			this.label16.Name = "label16";
			this.label16.Size = new global::System.Drawing.Size(282, 22);
			this.label16.TabIndex = 53;
			this.label16.Text = "用于合计汇总数据，只限于数值类型的字段";
			this.label16.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkStatic
			// 
			this.chkStatic.Location = new global::System.Drawing.Point(17, 103);
			this.chkStatic.Name = "chkStatic";
			this.chkStatic.Size = new global::System.Drawing.Size(79, 24);
			this.chkStatic.TabIndex = 52;
			this.chkStatic.Text = "合计汇总";
			this.chkStatic.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.BackColor = global::System.Drawing.Color.Transparent;
			this.label7.ForeColor = global::System.Drawing.Color.LightSlateGray;
			this.label7.Location = new global::System.Drawing.Point(94, 23);
			this.label7.Name = "label7";
			this.label7.Size = new global::System.Drawing.Size(309, 22);
			this.label7.TabIndex = 51;
			this.label7.Text = "是否要隐藏该字段。不勾选可在数据列表中显示";
			this.label7.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.ForeColor = global::System.Drawing.Color.LightSlateGray;
			this.label5.Location = new global::System.Drawing.Point(93, 78);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(256, 22);
			this.label5.TabIndex = 50;
			this.label5.Text = "勾选后可在综合查询界面显示";
			this.label5.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.BackColor = global::System.Drawing.Color.Transparent;
			this.label6.ForeColor = global::System.Drawing.Color.LightSlateGray;
			this.label6.Location = new global::System.Drawing.Point(94, 50);
			this.label6.Name = "label6";
			this.label6.Size = new global::System.Drawing.Size(294, 22);
			this.label6.TabIndex = 49;
			this.label6.Text = "勾选表明该字段必须填写，未填写确定时会做提示。";
			this.label6.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbInput
			// 
			this.cmbInput.FormattingEnabled = true;
			this.cmbInput.Location = new global::System.Drawing.Point(405, 20);
			this.cmbInput.Name = "cmbInput";
			this.cmbInput.Size = new global::System.Drawing.Size(105, 20);
			this.cmbInput.TabIndex = 55;
			// 
			// label2
			// 
			this.label2.Location = new global::System.Drawing.Point(353, 22);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(66, 15);
			this.label2.TabIndex = 54;
			this.label2.Text = "输入框：";
			this.label2.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.ForeColor = global::System.Drawing.Color.Gray;
			this.label8.Location = new global::System.Drawing.Point(203, 22);
			this.label8.Name = "label8";
			this.label8.Size = new global::System.Drawing.Size(170, 15);
			this.label8.TabIndex = 56;
			this.label8.Text = "（6个以内汉字）";
			this.label8.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Font = new global::System.Drawing.Font("宋体", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.ForeColor = global::System.Drawing.Color.DimGray;
			this.label3.Location = new global::System.Drawing.Point(51, 138);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(100, 23);
			this.label3.TabIndex = 57;
			this.label3.Text = "可选变量：";
			this.label3.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.label4.ForeColor = global::System.Drawing.Color.DarkSlateGray;
			this.label4.Location = new global::System.Drawing.Point(157, 138);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(78, 23);
			this.label4.TabIndex = 58;
			this.label4.Text = "【当前日期】";
			this.label4.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this.label4.Click += new global::System.EventHandler(this.label11_Click);
			// 
			// label9
			// 
			this.label9.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.label9.ForeColor = global::System.Drawing.Color.DarkSlateGray;
			this.label9.Location = new global::System.Drawing.Point(241, 138);
			this.label9.Name = "label9";
			this.label9.Size = new global::System.Drawing.Size(78, 23);
			this.label9.TabIndex = 59;
			this.label9.Text = "【当前时间】";
			this.label9.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this.label9.Click += new global::System.EventHandler(this.label11_Click);
			// 
			// label10
			// 
			this.label10.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.label10.ForeColor = global::System.Drawing.Color.DarkSlateGray;
			this.label10.Location = new global::System.Drawing.Point(325, 138);
			this.label10.Name = "label10";
			this.label10.Size = new global::System.Drawing.Size(78, 23);
			this.label10.TabIndex = 60;
			this.label10.Text = "【日期时间】";
			this.label10.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this.label10.Click += new global::System.EventHandler(this.label11_Click);
			// 
			// label11
			// 
			this.label11.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.label11.ForeColor = global::System.Drawing.Color.DarkSlateGray;
			this.label11.Location = new global::System.Drawing.Point(411, 138);
			this.label11.Name = "label11";
			this.label11.Size = new global::System.Drawing.Size(53, 23);
			this.label11.TabIndex = 61;
			this.label11.Text = "公式：";
			this.label11.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this.label11.Click += new global::System.EventHandler(this.label11_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ItemSize = new global::System.Drawing.Size(60, 25);
			this.tabControl1.Location = new global::System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new global::System.Drawing.Size(562, 439);
			this.tabControl1.TabIndex = 62;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.txtColumbValue);
			this.tabPage1.Controls.Add(this.label19);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.txtColumnName);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.lblColumValue);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.btnColumnSubmit);
			this.tabPage1.Controls.Add(this.cmbInput);
			this.tabPage1.Controls.Add(this.btnCancle);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Location = new global::System.Drawing.Point(4, 29);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new global::System.Drawing.Size(554, 406);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "设置";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Location = new global::System.Drawing.Point(4, 29);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new global::System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new global::System.Drawing.Size(554, 406);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "帮助";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// FormField
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(562, 439);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormField";
			this.ShowIcon = false;
			this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new global::System.EventHandler(this.FormFieldLoad);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
