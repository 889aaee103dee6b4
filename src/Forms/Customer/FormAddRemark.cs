/*
 * Windows Forms dialog with a multiline remark box above a bottom-docked button;
 * InitializeComponent builds the controls and wires the click and load handlers.
 */
using System;
using System.Windows.Forms;

namespace Com.TELMEBEX.Forms.Customer
{
	public class FormAddRemark : Form
	{
		private System.ComponentModel.IContainer components;
		private TextBox txtRemark;
		private Button btnEditRemark;
		private Panel panel1;
		private GroupBox groupBox2;

		public FormAddRemark()
		{
			InitializeComponent();
		}
		void BtnEditRemarkClick(object sender, EventArgs e)
		{
		
		}
		
		void FormAddRemarkLoad(object sender, EventArgs e)
		{
			
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// groupBox2 is added before panel1, so panel1 docks to the bottom first and the filled
		/// group box takes the remaining space.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtRemark = new TextBox();
			this.btnEditRemark = new Button();
			this.panel1 = new Panel();
			this.groupBox2 = new GroupBox();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtRemark
			// 
			this.txtRemark.Dock = DockStyle.Fill;
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			// 
			// btnEditRemark
			// 
			this.btnEditRemark.Name = "btnEditRemark";
			this.btnEditRemark.Click += new EventHandler(this.BtnEditRemarkClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnEditRemark);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Name = "panel1";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtRemark);
			this.groupBox2.Dock = DockStyle.Fill;
			this.groupBox2.Name = "groupBox2";
			// 
			// FormAddRemark
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.panel1);
			this.Name = "FormAddRemark";
			this.Load += new EventHandler(this.FormAddRemarkLoad);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
