/*
 * Shows a modal pick list over the table named in the static fromdb and hands the chosen row back
 * through statics. The caller sets fromdb and formfield before showing. Load asks NewService for
 * that table's field definitions and builds a grid: formfield comes first as a text column, then
 * one column for each defined field, and the grid is bound to the table's rows. A row is chosen
 * either by double-clicking its content or by ticking its box and pressing OK, and both paths fill
 * mainkey and selectName from that row. Closing clears fromdb, formfield and isfromtab, so every
 * opening needs them set again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Com.TELMEBEX.AppCode;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;

using Com.TELMEBEX.Properties;
using Com.DataScript.Properties;

namespace Com.TELMEBEX.Forms.NewSys
{
	public class FormSelect : Form
	{
	
		#region 数据
		/// <summary>
		/// Results stay in statics after the form closes; the OK and Cancel buttons clear them first,
		/// so an empty selectName after closing means nothing was picked.
		/// </summary>
		public static string selectName = "";
		/// <summary>
		/// Value of the chosen row's mainkey column.
		/// </summary>
		public static string mainkey = "";
		/// <summary>
		/// Table to list; Load builds nothing when this is empty.
		/// </summary>
		public static string fromdb = "";
		/// <summary>
		/// Column whose value becomes selectName; it is also the name of the grid's first text
		/// column.
		/// </summary>
		public static string formfield = "";
		public static string isfromtab="";
		
		#endregion
		
		#region 事件响应
        public FormSelect()
        {
            InitializeComponent();
        }

		protected void FormSelectLoad(object sender, EventArgs e)
		{
			if (fromdb.Length > 0)
			{
				this.MethodLoad();
			}			
		}
		
		private void MethodLoad()
		{
			// Columns are added on every load, so the grid is emptied first to avoid duplicates.
			this.dgvSelect.DataSource = null;
            this.dgvSelect.Columns.Clear();
            this.dgvSelect.Rows.Clear();
			
			NewService pService = new NewService();
			DataTable pDataTable = null;
			
			string strWhere = string.Format("datatable='{0}'", fromdb);
			string pField = pService.GetAllFields(strWhere, out pDataTable);
			// Puts formfield first and removes its lowercased copy from the rest; ToLower and
			// Replace act only on the part after formfield. Example: formfield "Name" with fields
			// "id, name, code" gives "Name" + ",id,code" = "Name,id,code".
			pField = formfield + string.Format(",{0}", pField.Replace(" ", "")).ToLower().Replace("," + formfield.ToLower(), "");
			
			if (pDataTable != null && pDataTable.Rows.Count > 0 ) {
                // Shared static on NewService, reset to 0 before GetList, as FormModel also does
                // before listing.
                NewService.pageflag = 0;
                this.dgvSelect.AutoGenerateColumns = false;
                this.dgvSelect.DataSource = pService.GetList(fromdb, pField, "1=1");

				WinControl.SetDataGridViewStyle(this.dgvSelect);
	            this.dgvSelect.RowHeadersVisible = false;
				
				// 添加固定列
	            WinControl.AddCheckBoxColumn("SelectBox", dgvSelect, "选择", "", 40, true, true);
	            WinControl.AddTextBoxColumn(formfield, this.dgvSelect, "要选择的内容", formfield, 200, true, true, DataGridViewAutoSizeColumnMode.None, DataGridViewContentAlignment.MiddleCenter);
				WinControl.AddImageColumn("", this.dgvSelect, "", "相对应记录", Resources.Tags, 80, true, true);
				// Hidden column bound to mainkey; the OK button reads the key from this cell.
				WinControl.AddTextBoxColumn("mainkey", this.dgvSelect, "mainkey", "mainkey", 0, false);
	            
				if (pDataTable != null && pDataTable.Rows.Count > 0 ) {
	                for (int i = 0; i < pDataTable.Rows.Count; i++) {
						string pColumnname = pDataTable.Rows[i]["columnName"].ToString();
						string pFieldname = pDataTable.Rows[i]["mapfield"].ToString();
						string pMatchWidth = pDataTable.Rows[i]["inputlength"].ToString();
						
						// Width rule: 80 by default, 20 per character for captions longer than 4
						// characters, and 200 when inputlength is a number above 125. Example: a
						// 6-character caption gives 120, and with inputlength "200" it becomes
						// 200.
						int pWidth = 80;
						if (pColumnname.Length > 4)
						{
							pWidth = pColumnname.Length * 20;
						}
	                    if (PubShare.IsNumeric(pMatchWidth) && (int.Parse(pMatchWidth) > 125))
	                    {
	                        pWidth = 200;
	                    }
	                    WinControl.AddTextBoxColumn(pFieldname, this.dgvSelect, pColumnname, pFieldname, pWidth, true, false, DataGridViewAutoSizeColumnMode.None, DataGridViewContentAlignment.MiddleCenter);
					}
				}
				
				pDataTable.Dispose();			
			}
			
			pService = null;           
		}


		/// <summary>
		/// Close窗口
		/// </summary>		
		protected void FormSelectFormClosed(object sender, FormClosedEventArgs e)
		{
			FormSelect.isfromtab = "";
			FormSelect.fromdb = "";
			FormSelect.formfield = "";
			
			// Set to OK on every close, including Cancel and the window's close box, so
			// DialogResult does not tell whether a row was chosen.
			this.DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// dgv双击响应
		/// </summary>		
		protected void DgvSelectCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView pDataGridView = (DataGridView)sender;
			// A double-click on the header row (index -1) closes the form without setting the
			// results.
			if ( e.RowIndex >= 0 ) {
				FormSelect.mainkey = ((DataRowView)pDataGridView.Rows[e.RowIndex].DataBoundItem).Row["mainkey"].ToString();
				FormSelect.selectName = ((DataRowView)pDataGridView.Rows[e.RowIndex].DataBoundItem).Row[formfield].ToString();
				
			}
			this.Close();
		}

		/// <summary>
		/// 取消按钮
		/// </summary>		
		protected void BtnCancleClick(object sender, EventArgs e)
		{
			FormSelect.selectName = "";
			FormSelect.mainkey = "";
			this.Close();
		}
		
		/// <summary>
		/// 确定按钮
		/// </summary>		
		protected void BtnSubmitClick(object sender, EventArgs e)
		{
			FormSelect.selectName = "";
			FormSelect.mainkey = "";
			if (this.dgvSelect.Rows.Count > 0)
			{
				int i = 0;
				// Stops at the first ticked row; i ends equal to Rows.Count when no row is ticked.
				for (; i < this.dgvSelect.Rows.Count; i++)
				{
					DataGridViewCheckBoxCell pCell = (DataGridViewCheckBoxCell)this.dgvSelect.Rows[i].Cells["SelectBox"];
					// Unticked cells may hold null or an empty value, and these are skipped before
					// Convert.ToBoolean.
					if (pCell.Value != null && pCell.Value.ToString().Length > 0)
					{
						if (Convert.ToBoolean(pCell.Value))
						{
							break;
						}
					}
				}
				
				if (i < this.dgvSelect.Rows.Count) {
                    FormSelect.mainkey = this.dgvSelect.Rows[i].Cells["mainkey"].Value.ToString();
                    FormSelect.selectName = this.dgvSelect.Rows[i].Cells[formfield].Value.ToString();	
				}
			}
			
			// With nothing ticked, the warning shows and the form stays open.
			if (FormSelect.selectName.Length == 0) 
			{
				MessageBox.Show("请选择一个信息记录", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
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

		/// <summary>
		/// The grid's CellContentDoubleClick is wired, so a double-click must land on a cell's
		/// content to select the row.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle pCellStyle = new DataGridViewCellStyle();
			this.btnCancle = new Button();
			this.btnSubmit = new Button();
			this.panel1 = new Panel();
			this.panel2 = new Panel();
			this.dgvSelect = new DataGridView();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgvSelect).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancle
			// 
			this.btnCancle.Location = new Point(108, 4);
			this.btnCancle.Name = "btnCancle";
			this.btnCancle.Size = new Size(75, 23);
			this.btnCancle.TabIndex = 1;
			this.btnCancle.Text = "取消";
			this.btnCancle.UseVisualStyleBackColor = true;
			this.btnCancle.Click += new EventHandler(this.BtnCancleClick);
			// 
			// btnSubmit
			// 
			this.btnSubmit.Location = new Point(27, 4);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new Size(75, 23);
			this.btnSubmit.TabIndex = 2;
			this.btnSubmit.Text = "确定";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new EventHandler(this.BtnSubmitClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Location = new Point(0, 299);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(606, 37);
			this.panel1.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnSubmit);
			this.panel2.Controls.Add(this.btnCancle);
			this.panel2.Dock = DockStyle.Right;
			this.panel2.Location = new Point(406, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(200, 37);
			this.panel2.TabIndex = 3;
			// 
			// dgvSelect
			// 
			this.dgvSelect.BackgroundColor = Color.WhiteSmoke;
			this.dgvSelect.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			pCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			pCellStyle.BackColor = SystemColors.Window;
			pCellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			pCellStyle.ForeColor = SystemColors.ControlText;
			pCellStyle.SelectionBackColor = SystemColors.Highlight;
			pCellStyle.SelectionForeColor = SystemColors.HighlightText;
			pCellStyle.WrapMode = DataGridViewTriState.False;
			this.dgvSelect.DefaultCellStyle = pCellStyle;
			this.dgvSelect.Dock = DockStyle.Fill;
			this.dgvSelect.Location = new Point(0, 0);
			this.dgvSelect.Name = "dgvSelect";
			this.dgvSelect.RowTemplate.Height = 23;
			this.dgvSelect.Size = new Size(606, 299);
			this.dgvSelect.TabIndex = 4;
			this.dgvSelect.CellContentDoubleClick += new DataGridViewCellEventHandler(this.DgvSelectCellDoubleClick);
			// 
			// FormSelect
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(606, 336);
			this.Controls.Add(this.dgvSelect);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelect";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "选择信息(可双击选中)";
			this.Load += new EventHandler(this.FormSelectLoad);
			this.FormClosed += new FormClosedEventHandler(this.FormSelectFormClosed);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgvSelect).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		#region 控件
		private System.ComponentModel.IContainer components = null;
		private Panel panel2;
		private Panel panel1;
		private Button btnSubmit;
		private Button btnCancle;
		private DataGridView dgvSelect;
		#endregion		
	}
	
}
