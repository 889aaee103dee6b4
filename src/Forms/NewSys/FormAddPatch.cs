/*
 * Batch entry form for records of the module table named by PubShare.dtable. On load it builds
 * labelled input panels in groupBox1 through NewService. When the form is opened from a tab, it
 * locks the cf01 combo to the source record. Submit passes an identity check, validates the
 * panels, saves a new row and stores the combo selections separately. It then narrows the shared
 * static NewService.condition to this user's rows added since opening, refreshes the grid and
 * rebuilds empty inputs. The caller's condition is captured at load and written back on close, so
 * those two handlers work as a pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.DataScript;
using Com.DataScript.Properties;
using Com.TELMEBEX.Properties;
using Com.TELMEBEX.AppCode;

namespace Com.TELMEBEX.Forms.NewSys
{	
	public class FormAddPatch : Form
	{
		private GroupBox groupBox2;
		private DataGridView dgvNew;
		private Button btnSubmit;
		private Button btnCancle;
		private GroupBox groupBox1;
		private Panel panel1;
        /// <summary>
        /// Load time, formatted yyyy-MM-dd HH:mm:ss; it is the lower bound of the filter built
        /// after each save, so the grid lists only rows registered since this form opened.
        /// </summary>
        private string openedAt = "";
		/// <summary>
		/// Prefix of the operation type that SaveData sends; for example act "add" produces
		/// "addcon".
		/// </summary>
		public string act = "";
        /// <summary>
        /// Copy of the static NewService.condition as it was at load; FormAddPatchFormClosed writes
        /// it back, so the caller's filter survives the per-session filter set after saving.
        /// </summary>
        private string callerCondition = "";


		public FormAddPatch()
		{
			InitializeComponent();
		}
		
		protected void FormAddPatchLoad(object sender, EventArgs e)
		{
            // Must be captured before any save, since SaveData_YZ overwrites NewService.condition.
            callerCondition = NewService.condition;
            
            openedAt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

			DataTable dtGroup = null;
			NewService newService = new NewService();
			newService.GetAllFields();

            this.Text = newService.GetNewName(PubShare.dtable) + "资料";

			NewService.icol = 3;
			// BindControl lays out three input columns and returns the height it used; the group
			// box is made 50 pixels taller than that.
			int rightHigh = newService.BindControl(groupBox1, dtGroup,3,new EventHandler(LocalControl_GotFocus));
			newService = null;
			groupBox1.Height = (rightHigh+50);
			// The form widens to 780 only if icol still equals 3 after BindControl has run.
			if(NewService.icol == 3)
			{
				Width = 780;
			}
			StartPosition = FormStartPosition.CenterScreen;
			// Runs after BindControl, because it looks for the cf01 combo among the panels that
			// BindControl created.
			DefaultCode();
		}
		
		/// <summary>
		/// 将来源页赋值到当前录入页中带出数据
		/// </summary>
		private void DefaultCode()
		{
			// Acts only when FormSelect.isfromtab is "1". The cf01 combo, whose name is matched
			// case-insensitively, is rebound to a single item with text NewService.mainName and
			// value NewService.seeid. DataSource is cleared first and the style is set to
			// DropDownList, so the user can neither type nor pick another record.
			if (FormSelect.isfromtab.Equals("1"))
            {
                foreach (Control control in groupBox1.Controls)
                {
                    if (control is Panel)
                    {
                        Panel panel = (Panel)control;
                        foreach (Control c in panel.Controls)
                        {
                            ColumnEntity entity = new ColumnEntity();
                            string type = c.GetType().Name;
                            switch (type)
                            {
                                case "ComboBox":
                                    {
                                        entity.ColumnName = c.Name;
                                        if (c.Name.ToLower().Equals("cf01"))
                                        {
                                            ComboBox combox = c as ComboBox;
                                            combox.DataSource = null;
                                            combox.DropDownStyle = ComboBoxStyle.DropDownList;

                                            ComboxItem citem = new ComboxItem();
                                            citem.CText = NewService.mainName;
                                            citem.CValue = NewService.seeid;
                                            List<ComboxItem> li = new List<ComboxItem>();
                                            li.Add(citem);
                                            WinControl.BindCombox(combox, li, "CText", "CValue");
                                            citem = null;
                                            combox = null;
                                        }
                                    }
                                    break;
                            }
                            entity = null;
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// BindControl attaches this handler to the combos it creates, and the cast assumes the
		/// sender is a ComboBox; the work itself is done by NewService.ComboBoxClick.
		/// </summary>
		private void LocalControl_GotFocus(object sender, EventArgs e)
		{
			ComboBox combox = (ComboBox)sender;
			NewService newService = new NewService();
			newService.ComboBoxClick(combox);
			newService = null;
			combox = null;
		}
		private void btnSubmit_Click(object sender, EventArgs e)
		{
			// The flag is set before EnableAuthor is asked, and nothing is saved unless that call
			// returns true.
			SystemEnum.isAuthor = true;//验证身份
			if (DefaultAuthor.EnableAuthor())//通过身份验证
            {
                SaveData_YZ();
            }
		}

		/// <summary>
		/// 保存自定义条件，不含异常验证，下次打开显示
		/// </summary>
		private void SaveData()
		{
			// Collects only combo boxes, each given its SelectedValue's text when that is
			// non-empty, and writes them to table t_qzn_db with operation type act + "con". It is
			// called only after the main record has saved.
			List<ColumnEntity> prop = new List<ColumnEntity>();
			prop.Clear();
			bool error = false;
			foreach (Control control in groupBox1.Controls) {
				if (control is Panel) {
					if (error) {
						break;
					}
					Panel panel = (Panel)control;
					foreach (Control c in panel.Controls) {
						ColumnEntity entity = new ColumnEntity();
						string type = c.GetType().Name;
						switch (type) {
							case "ComboBox":
								{
									entity.ColumnName = c.Name;
									ComboBox cbx = (c as ComboBox);
									if (cbx.SelectedValue != null && cbx.SelectedValue.ToString().Length > 0) {
										entity.ColumnValue = cbx.SelectedValue.ToString();
									}
									prop.Add(entity);
								}
								break;
						}
						entity = null;
					}
				}
			}
			if (!error) {
				NewService newService = new NewService();
                string datatype = "";
                string operatetype = act + "con";
                newService.SaveData_NewEntity(prop, "t_qzn_db",datatype,operatetype);
				newService = null;
			}
		 }
		
		/// <summary>
		/// 包含验证保存
		/// </summary>
		private void SaveData_YZ()
        {
			// Builds one ColumnEntity per TextBox, ComboBox, DateTimePicker and CheckBox, in panel
			// order, and validates as it goes. Any failure sets error, shows a warning and focuses
			// the control, and then nothing is saved.
			List<ColumnEntity> prop = new List<ColumnEntity>();
			prop.Clear();
			bool error = false;
			foreach (Control control in groupBox1.Controls) {
				if (control is Panel) {
					if (error) {
						break;
					}
					Panel panel = (Panel)control;
					string strTitle = "";
					string strName = "";
					foreach (Control c in panel.Controls) {
						// When a panel has two or more controls, its first control supplies the
						// title before each control is examined. The name used in warnings strips
						// (*), (必填), (必选) and both kinds of colon from that title; for example
						// "名称(必填)：" keeps 必填 in the title and gives the name "名称".
						if (panel.Controls.Count >= 2) {
							strTitle = panel.Controls[0].Text;
							strName = strTitle.Replace("(*)", "").Replace("(必填)", "").Replace("(必选)", "").Replace("：", "").Replace(":", "");
						}
						ColumnEntity entity = new ColumnEntity();
						string type = c.GetType().Name;
						switch (type) {
							case "Label":
								{
									strTitle = c.Text;
									strName = strTitle.Replace("(*)", "").Replace("(必填)", "").Replace("(必选)", "").Replace("：", "").Replace(":", "");
								}
								break;
							case "TextBox":
								{
									entity.ColumnName = c.Name;
									if (!(c.Text == null || (c.Text.Trim().Length <= 0))) {
										// Non-blank text is converted by ToDBC, then by
										// FilterCode, and written back into the control, so the
										// user sees the stored form and the length check below
										// measures the converted text.
										c.Text = PubShare.FilterCode(PubShare.ToDBC(c.Text));
									}
									entity.ColumnValue = c.Text;
									
									// The 200-character limit is checked before the required
									// check, and an overlong value is never added to the list.
									if (c.Text.Length > 200) {
										MessageBox.Show(strName + "字数超过限制！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										entity.ColumnValue = "";
										// error stops the loop at the next panel. Controls
										// later in the same panel are still checked and can show
										// their own warnings.
										error = true;
										c.Focus();
									}else if (strTitle.IndexOf("必填") >= 0 && c.Text.Length <= 0) {
										MessageBox.Show("请输入" + strName + "！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										error = true;
										c.Focus();
									}else{
										prop.Add(entity);
									}
								}
								break;
							case "ComboBox":
								{
									entity.ColumnName = c.Name;
									if (!(c.Text == null || (c.Text.Trim().Length <= 0))) {
										c.Text = PubShare.FilterCode(PubShare.ToDBC(c.Text));
									}
									entity.ColumnValue = c.Text;
									// Combo boxes use the 必选 marker instead, and here the
									// displayed text is stored, whereas SaveData stores
									// SelectedValue.
									if (strTitle.IndexOf("必选") >= 0 && c.Text.Length <= 0) {
										MessageBox.Show("请选择" + strName + "！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										error = true;
										c.Focus();
									}else{
										prop.Add(entity);
									}
								}
								break;
							case "DateTimePicker":
								{
									entity.ColumnName = c.Name;
									entity.ColumnValue = c.Text;
									// A DateTimePicker's Text is its displayed date, so this check
									// fails only if that text is empty.
									if (strTitle.IndexOf("必选") >= 0 && c.Text.Length <= 0) {
										MessageBox.Show("请选择" + strName + "！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										error = true;
										c.Focus();
									}else{
										prop.Add(entity);
									}
								}
                                break;
                            case "CheckBox":
                                {
                                    if (c is CheckBox)
                                    {
                                        CheckBox cb = c as CheckBox;
                                        entity.ColumnName = c.Name;
                                        // Stored as "True" or "False", the output of
                                        // bool.ToString.
                                        entity.ColumnValue = cb.Checked.ToString();
                                        prop.Add(entity);
                                    }
                                }
                                break;
						}
						entity = null;
					}
				}
			}
			if (!error) {
				NewService newService = new NewService();
                string datatype = "";
                string operatetype = "add";
                // The main record goes to PubShare.dtable with operation type "add". The
                // combo-only save, the grid refresh and the rebuild happen only when this returns
                // true, so a failed save leaves the inputs as typed.
                bool result = newService.SaveData_NewEntity(prop, PubShare.dtable,datatype,operatetype);
				if (result) {
					SaveData();
					MessageBox.Show("保存成功!","友情提示",MessageBoxButtons.OK,MessageBoxIcon.Information);

                    //添加的新资料，遵从自定义条件
                    string temp_str = "(regdate between #{0}# and #{1}#) and username='{2}'";
                    // The filter keeps rows registered from openedAt up to tomorrow's date, both
                    // set between # delimiters, for the current user. A single quote in the user
                    // name is doubled, so a'b becomes a''b, and a null name becomes an empty
                    // string.
                    NewService.condition = string.Format(temp_str, openedAt, DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), (PubShare.UserName ?? "").Replace("'", "''"));
					
					// The grid is refreshed before the input controls are rebuilt empty for the
					// next record (cf01 again locked to the source record when opened from a tab).
					GetGrid(NewService.condition);
                    ClearAndBind();
				}
				newService = null;
			}
        }


        /// <summary>
        /// 清除和绑定数据控件
        /// </summary>
        private void ClearAndBind()
        {
            // Children are disposed from last to first, because disposing a control removes it
            // from its parent's collection and a forward loop would skip every other one. The
            // group box height stays as set at load, because BindControl's return value is ignored
            // here.
            for (int i = groupBox1.Controls.Count - 1; i >= 0; i--)
            {
                groupBox1.Controls[i].Dispose();
            }
            groupBox1.Controls.Clear();
            NewService newService = new NewService();
            newService.GetAllFields();
            newService.BindControl(groupBox1, null, 3, new EventHandler(LocalControl_GotFocus));
            newService = null;
            DefaultCode();
        }

        /// <summary>
        /// 显示列表数据
        /// </summary>
        private void GetGrid(string condition)
		{
			// The data source, columns and rows are cleared first, because columns are added again
			// on every call and would otherwise pile up.
			dgvNew.DataSource = null;
			dgvNew.Columns.Clear();
			dgvNew.Rows.Clear();
			NewService newService = new NewService();
			string fields = newService.GetAllFields();
			// The column list is read from the static NewService.dtNewColumn after GetAllFields
			// has run.
			DataTable dtCol = NewService.dtNewColumn;
			dgvNew.AutoGenerateColumns = false;
			//一页最大数/起始页
			NewService.pageflag = 0;
			dgvNew.DataSource = newService.GetList(fields, condition);
			newService = null;
			WinControl.SetDataGridViewStyle(dgvNew);
			// Fixed columns come first: a delete image, a selection checkbox and a hidden
			// zero-width tid column. The delete handler reads tid from the bound row, so the list
			// must contain that field.
			WinControl.AddImageColumn("DeleImage", dgvNew, "", "删除", Resources.image35, 40, true, true);
			WinControl.AddCheckBoxColumn("SelectBox",dgvNew,"选择","",40,true,true);
			WinControl.AddTextBoxColumn("tid",dgvNew,"tid","tid",0,false);
			if (!(dtCol == null || (dtCol.Rows.Count <= 0)))
            {
                for (int i = 0; i < dtCol.Rows.Count; i++)
                {
                    string cname = dtCol.Rows[i]["columnName"].ToString();
                    string ename = dtCol.Rows[i]["mapfield"].ToString();
                    string iLength = dtCol.Rows[i]["inputlength"].ToString();

                    // Width is 80 by default, captions longer than 4 characters get 20 per
                    // character, and a numeric inputlength over 125 forces 200. For example, a
                    // 6-character caption gives 120, but with inputlength 255 it becomes 200.
                    int widths = 80;
                    if (cname.Length > 4)
                    {
                        widths = cname.Length * 20;
                    }
                    if (PubShare.IsNumeric(iLength) && int.Parse(iLength) > 125)
                    {
                        widths = 200;
                    }
                    WinControl.AddTextBoxColumn(ename, dgvNew, cname, ename, widths, true, false, DataGridViewAutoSizeColumnMode.None,DataGridViewContentAlignment.MiddleCenter);
                }
            }
			dtCol = null;
		}

        /// <summary>
        /// 清除数据
        /// </summary>
        private void Clear()
        {
            // Resets inputs by type: text boxes and combos to empty text, date pickers to today as
            // yyyy-MM-dd, and check boxes to unchecked.
            foreach (Control control in groupBox1.Controls)
            {
                if (control is Panel)
                {
                    Panel panel = (Panel)control;
                    foreach (Control c in panel.Controls)
                    {
                        string cname = c.Name;
                        string type = c.GetType().Name;
                        switch (type)
                        {
                            case "TextBox":
                                c.Text = "";
                                break;
                            case "ComboBox":
                                c.Text = "";
                                break;
                            case "DateTimePicker":
                                c.Text = DateTime.Now.ToString("yyyy-MM-dd");
                                break;
                            case "CheckBox":
                                CheckBox cbox = (c as CheckBox);
                                cbox.Checked = false;
                                break;
                        }
                    }
                }
            }
        }
		
		protected void DgvNewCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;
			// Header clicks have RowIndex -1 and are ignored.
			if (e.RowIndex < 0) {
				return;
			}
			
			if (e.ColumnIndex == dgv.Columns["DeleImage"].Index) {
                if (MessageBox.Show("是否确定要删除该记录？","询问",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
                {
                    // tid is taken from the bound DataRowView and formatted unquoted as tid=value.
                    // After a delete, the grid reloads with the current NewService.condition,
                    // which after a save is this form's own filter.
                    string tid = ((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["tid"].ToString();
                    string condition = string.Format("tid={0}", tid);
                    NewService ns = new NewService();
                    bool result = ns.DeleteInfo(condition,PubShare.dtable);
                    ns = null;
                    if (result)
                    {
                        GetGrid(NewService.condition);
                    }
                }
			}
		}
		
		protected void DgvNewRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			WinControl.SetDataGridViewPostPaint((DataGridView)sender,e);
		}
		
		protected void FormAddPatchFormClosed(object sender, FormClosedEventArgs e)
		{
            // Restores the caller's filter. DialogResult is set to OK on every close, including
            // Cancel.
            NewService.condition = callerCondition;
            DialogResult = DialogResult.OK;
		}
		
		private void btnCancle_Click(object sender, EventArgs e)
		{
			Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddPatch));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.dgvNew = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNew)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(768, 197);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancle);
            this.panel1.Controls.Add(this.btnSubmit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 197);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(768, 40);
            this.panel1.TabIndex = 8;
            // 
            // btnCancle
            // 
            this.btnCancle.BackColor = System.Drawing.Color.Transparent;
            this.btnCancle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancle.BackgroundImage")));
            this.btnCancle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancle.FlatAppearance.BorderSize = 0;
            this.btnCancle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancle.ForeColor = System.Drawing.Color.White;
            this.btnCancle.Location = new System.Drawing.Point(691, 10);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(70, 21);
            this.btnCancle.TabIndex = 3;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = false;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSubmit.BackgroundImage")));
            this.btnSubmit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubmit.FlatAppearance.BorderSize = 0;
            this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnSubmit.Location = new System.Drawing.Point(615, 10);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(70, 21);
            this.btnSubmit.TabIndex = 4;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // dgvNew
            // 
            this.dgvNew.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.dgvNew.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNew.Location = new System.Drawing.Point(3, 17);
            this.dgvNew.Name = "dgvNew";
            this.dgvNew.RowTemplate.Height = 23;
            this.dgvNew.Size = new System.Drawing.Size(762, 291);
            this.dgvNew.TabIndex = 9;
            this.dgvNew.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvNewRowPostPaint);
            this.dgvNew.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvNewCellContentClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvNew);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 237);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(768, 311);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "添加列表";
            // 
            // FormAddPatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(768, 548);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddPatch";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量添加";
            this.Load += new System.EventHandler(this.FormAddPatchLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAddPatchFormClosed);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNew)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


    }
}
