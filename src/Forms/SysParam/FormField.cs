/*
 * A dialog for adding or editing one column definition ("category") for the table named in
 * PubShare.dtable. The caller sets Action ("0" to add, "1" to edit) and ColumnEntity before
 * showing it. On load, FormFieldLoad fills the controls from ColumnEntity or from defaults and
 * binds the source-table, source-field and input-style lists. On submit, BtnColumnSubmitClick
 * validates the input, normalizes the value text, chooses a style id, checks that the name is
 * unique through ColumnService, and then adds or updates the column. After a successful save whose
 * value holds options, it can also save the option list as a submenu through SysParamService.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using Com.DataScript.Properties;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.Common;

namespace Com.TELMEBEX.Forms.SysParam
{
	public partial class FormField : Form
	{
		public FormField()
		{ 
			InitializeComponent();
		}
		
		//进入类目内容输入框时清除提示文字
		protected void TxtColumbValueEnter(object sender, EventArgs e)
		{
			// The gray fore colour marks the designer's hint text, so only the first entry clears
			// it; edit mode sets black on load so existing values survive.
			if (txtColumbValue.ForeColor != Color.Black)
			{
				txtColumbValue.Text = "";
				txtColumbValue.ForeColor = Color.Black;
			}
		}
		/// <summary>
		///  处理模块类目数据提交动作
		/// </summary>
		protected void BtnColumnSubmitClick(object sender, EventArgs e)
		{
			// The same check runs on submit, so the hint text is never saved as the value.
			if (txtColumbValue.ForeColor != Color.Black)
			{
				txtColumbValue.Text = "";
				txtColumbValue.ForeColor = Color.Black;
			}
			// The checks run in order, and the first one that fails warns and refocuses; only the
			// title update at the end still runs. Lengths are measured after trimming.
			if (txtColumnName.Text.Trim().Length <= 0)
			{
				MessageBox.Show("请输入类目名称", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtColumnName.Focus();
			}
			else if (txtColumnName.Text.Trim().Length > 25)
			{
				MessageBox.Show("类目名称不能超过25个汉字", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtColumnName.Focus();
			}
			else if (txtColumbValue.Text.Trim().Length > 500)
			{
				MessageBox.Show("类目内容不能超过500个汉字", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtColumbValue.Focus();
			}
			else if (Action == "0" && (ColumnService.mapfieldNew == null || ColumnService.mapfieldNew.Length <= 0))
			{
				MessageBox.Show("本系统仅支持最多50个类目名称，请修改或删除无用的类目名称，然后再设置！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtColumnName.Focus();
			}
			else
			{
				ColumnService service = new ColumnService();
				ColumnEntity entity = new ColumnEntity();
				// The name is stored untrimmed. In the value, CRLF, ASCII commas and full-width
				// commas all become 、, so "A,B\r\nC" becomes "A、B、C".
				entity.ColumnName = txtColumnName.Text;
				//类目值里不能包含逗号，因为需要逗号分隔数值
				//类目值里不能包含换行符，因为需要换行符结束输入
				entity.ColumnValue = txtColumbValue.Text.Replace("\r\n", "、").Replace(",", "、").Replace("，", "、");
				// Flags are stored as "1"/"0", but FormFieldLoad reads them back by comparing with
				// "true".
				entity.SearchEnable = (this.chkSearchEnable.Checked) ? "1" : "0";
				entity.InputEnable = (this.chkInputEnable.Checked) ? "1" : "0";
				entity.Status = (this.chkShow.Checked) ? "1" : "0";
				entity.Datatable = PubShare.dtable;
				entity.Tid = ColumnEntity.Tid;
				entity.Threads = (this.chkStatic.Checked) ? "1" : "0";
				int stylelength = 125;
				// GetStyleValue maps the displayed input-type text to a style id, overwriting
				// stylelength through its out parameter.
				entity.Styleid = service.GetStyleValue(cmbInput.Text, out stylelength);
				//如果含有顿号，顿号作为选项分隔符
				if (entity.ColumnValue.Contains("、") && !("多选下拉框，长多选下拉框".Contains(cmbInput.Text.Trim())))
				{
					// Contains tests a substring of one joined string, so empty combo text also
					// counts as a multi-select type. Example: value "A、B" with 通用文本框 is forced to
					// oneselect.
					cmbInput.Text = "单选下拉框";
					entity.Styleid = "oneselect";
				}
				//如果没有顿号，且选择的不是长条或多行文本框，那么转换为通用文本框
				else if (!entity.ColumnValue.Contains("、") && !("长条文本框，多行文本框".Contains(cmbInput.Text.Trim())))
				{
					// Example: value "abc" with 单选下拉框 falls here and becomes normaltext.
					cmbInput.Text = "通用文本框";
					entity.Styleid = "normaltext";
				}
				//含有公式时仅用通用文本框
				else if (entity.ColumnValue.Contains("公式："))
				{
					// This is reached only when 、 appears with a multi-select type, or no 、
					// appears with long or multi-line text. A formula value then still forces
					// normaltext.
					cmbInput.Text = "通用文本框";
					entity.Styleid = "normaltext";
				}
				// The untrimmed raw text is checked. Only an empty value takes the source table
				// and field from the two combos.
				if (txtColumbValue.Text.Length <= 0)
				{
					if (cmbFormfield != null && cmbFormfield.Items.Count > 0)
					{
						//如果字段来自其他栏目
						entity.Fromdb = cmbFromdb.SelectedValue.ToString();
						entity.Formfield = cmbFormfield.SelectedValue.ToString();
						// With advanced setup on and a field chosen, the value becomes descriptive
						// text containing 系统中的, and the column is forced visible with RemoveEnable
						// "0". FormFieldLoad blanks such values, so the next save re-enters this
						// branch.
						if (SystemEnum.Function_Advance_Field_Setup && cmbFormfield != null && cmbFormfield.SelectedValue != null && cmbFormfield.SelectedValue.ToString().Length > 0)
						{
							entity.ColumnValue = string.Format("取自 {0} 系统中的类目 {1}", cmbFromdb.Text, cmbFormfield.Text);
							entity.RemoveEnable = "0";
							entity.Status = "1";
						}
						else
						{
							// Otherwise the value already held by the caller's ColumnEntity is
							// kept.
							entity.ColumnValue = ColumnEntity.ColumnValue;
						}
					}
				}
				else
				{
					// A typed value drops any link to another table's field.
					entity.Fromdb = "";
					entity.Formfield = "";
				}
				
				//类目值如果是SQL语句，以上设置可能导致类目值为Null
				if (entity.ColumnValue == null)
				{
					entity.ColumnValue = "";
				}
				
				string strWhere;
				DataTable dt;
				if (Action == "0")
				{
					// Quotes in the name are doubled before it goes into the filter. In add mode,
					// any row with the same name in this table blocks the add.
					strWhere = string.Format("datatable='{1}' and ColumnName='{0}'", entity.ColumnName.Replace("'", "''"), PubShare.dtable);
					dt = service.GetColumnList(strWhere);
					if (dt != null && dt.Rows.Count > 0)
					{
						MessageBox.Show("类目名称“" + entity.ColumnName + "”已存在！\r\n\r\n建议换个类似的名称。", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else if (service.AddColumn(entity))
					{
						// On a modal form, setting DialogResult closes the form once the handler
						// returns.
						if (MessageBox.Show("恭喜您，类目名称添加完成！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
						{
							this.DialogResult = DialogResult.OK;
						}
					}
					else
					{
						MessageBox.Show("抱歉，类目名称添加失败！请联系开发商解决。", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else if (Action == "1")
				{
					// Excluding this row's tid lets an edit keep its own name.
					strWhere = string.Format("datatable='{2}' and ColumnName='{0}' and tid<>{1}", entity.ColumnName.Replace("'", "''"), ColumnEntity.Tid, PubShare.dtable);
					dt = service.GetColumnList(strWhere);
					if (dt != null && dt.Rows.Count > 0)
					{
						MessageBox.Show("该类目名称已存在！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						// Mapfield comes from the original entity, because the new entity never
						// sets it.
						entity.Mapfield = ColumnEntity.Mapfield;
						if (service.UpdateColumn(entity))
						{
							MessageBox.Show("恭喜您，类目名称修改成功！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
							this.DialogResult = DialogResult.OK;
							// Action is cleared once saved, so a second submit from this dialog
							// takes neither the add nor the edit branch.
							Action = "";
						}
						else
						{
							MessageBox.Show("抱歉，类目名称修改失败！请联系开发商解决。", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				}
				//含有顿号时，可将该类目名称设置为子菜单
				if (this.DialogResult == DialogResult.OK && entity.ColumnValue.IndexOf("、") >= 0)
				{
					// The submenu prompt appears only after a successful save and only when the
					// value lists options with 、.
					if (MessageBox.Show("您是否现在就要设置该类目名称作为子菜单？", "友情提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						SysParamService paramService = new SysParamService();
						SysParamEntity paramEntity = new SysParamEntity();
						paramEntity.MEMBERID = PubShare.Memberid;
						// Example: dtable "t_qzn_db3" gives Param_Define_Head + "3", while
						// "t_kh_cf" uses Param_Cust.
						if (PubShare.dtable.ToLower().Equals("t_kh_cf"))
							paramEntity.PARAMGROUP = SystemEnum.Param_Cust;
						else
							paramEntity.PARAMGROUP = (SystemEnum.Param_Define_Head + PubShare.dtable.Replace("t_qzn_db", ""));
						paramEntity.PARAMNAME = entity.ColumnName;
						paramEntity.PARAMVALUE = entity.ColumnValue;
						//业务字典需要记录类目字段，该字段用于在模块自动化的时候可以设置是否出现某个菜单
						paramEntity.REMARK = ColumnEntity.Mapfield;
						paramService.saveMenuSet(paramEntity);
						paramEntity = null;
						paramService = null;
					}
				}
				entity = null;
				service = null;
			}
			
			//更新窗体标题
			if (Action == "0") this.Text = "添加模块类目";
			// The title is reset on every submit in add mode, even after validation fails.
			if (Action == "0" && PubShare.dtable.Equals("t_qzn_db"))
			{
				// Only the table named exactly t_qzn_db takes FormNewName.newname into the add
				// title.
				this.Text = "添加" + FormNewName.newname + "类目";
			}
		}
		
		protected void FormFieldLoad(object sender, EventArgs e)
		{
			if (SystemEnum.Function_Advance_Field_Setup)
			{
				// The source-field panel is hidden in the designer and appears only with advanced
				// setup.
				panel1.Visible = true;
			}
			this.Text = "类目设置";
			// A null Action is treated as add mode.
			if (Action != null && Action.Equals("1"))
			{
				this.Text = "修改" + this.Text;
				txtColumbValue.ForeColor = Color.Black;
				txtColumnName.Text = ColumnEntity.ColumnName;
				//如果类目值源自其他位置，则这里清空该值
				txtColumbValue.Text = ColumnEntity.ColumnValue.Contains("系统中的") ? "" : ColumnEntity.ColumnValue;
				// In edit mode, ColumnName, ColumnValue, RemoveEnable, Status, InputEnable,
				// SearchEnable and Styleid must be non-null; only Threads is checked for null.
				// Matching "true" ignores case.
				txtColumnName.ReadOnly = ColumnEntity.RemoveEnable.ToLower().Equals("false");
				chkShow.Checked = ColumnEntity.Status.ToLower().Equals("true");
				chkInputEnable.Checked = ColumnEntity.InputEnable.ToLower().Equals("true");
				chkSearchEnable.Checked = ColumnEntity.SearchEnable.ToLower().Equals("true");
				chkStatic.Checked = (ColumnEntity.Threads != null && ColumnEntity.Threads.ToLower().Equals("true"));
				//类目定制变量
				this.BindFromdb(ColumnEntity.Fromdb);
				this.BindFormfield(ColumnEntity.Fromdb, ColumnEntity.Formfield);
				//录入类型
				this.BindInputStyle(ColumnEntity.Styleid);
			}
			else
			{
				this.Text = "添加" + this.Text;
				chkShow.Checked = true;
				chkSearchEnable.Checked = true;
				// Add mode binds every list with nothing preselected and defaults to normaltext.
				this.BindFromdb("");
				this.BindFormfield("", "");
				BindInputStyle("normaltext");
			}
		}
		
		private void BindFromdb(string fromdb)
		{
			// The preset entry passed to BindCombox has the form '{name}':'{value}'; with no
			// fromdb, both parts are empty.
			string text = "'':''";
			NewService newService = new NewService();
			if (fromdb != null && fromdb.Length > 0)
			{
				text = string.Format("'{0}':'{1}'", newService.GetNewName(fromdb), fromdb);
			}
			WinControl.BindCombox(this.cmbFromdb, newService.GetNewNameList(SystemEnum.Param_DefineList, "1"), "remark", "paramname", text);
			newService = null;
		}
		
		private void BindFormfield(string fromdb, string formfield)
		{
			string text = "'':''";
			// A null fromdb filters on the empty table name.
			string strWhere = "datatable='" + (fromdb ?? "").Replace("'", "''") + "'";
			ColumnService columnService = new ColumnService();
			if (formfield != null && formfield.Length > 0)
			{
				text = string.Format("'{0}':'{1}'", columnService.GetColumnName(formfield, fromdb), formfield);
			}
			WinControl.BindCombox(this.cmbFormfield, columnService.GetColumnList(strWhere), "columnName", "mapfield", text);
			columnService = null;
		}
		
		protected void BtnCancleClick(object sender, EventArgs e)
		{
			Close();
		}
		protected void TxtColumnNameKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				SendKeys.Send("{TAB}");
			}
		}
		protected void TxtColumbValueKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				this.BtnColumnSubmitClick(sender, e);
			}
		}
		protected void CmbFromdbSelectionChangeCommitted(object sender, EventArgs e)
		{
			// Only a non-empty selection rebinds the field list, with no field preselected.
			if (cmbFromdb != null && cmbFromdb.SelectedValue != null && cmbFromdb.SelectedValue.ToString().Length > 0)
			{
				this.BindFormfield(cmbFromdb.SelectedValue.ToString(), "");
			}
		}
		
		//重建输入框类型下拉项
		private void BindInputStyle(string styleid)
		{
			// Each index is set right after its item is added, so it matches the item. An unknown
			// non-empty styleid leaves nothing selected, and an empty one selects the first item.
			// styleid must be non-null.
			this.cmbInput.Items.Clear();
			this.cmbInput.Items.Add("通用文本框");
			if (styleid.Equals("normaltext"))
				this.cmbInput.SelectedIndex = 0;
			this.cmbInput.Items.Add("长条文本框");
			if (styleid.Equals("longtext"))
				this.cmbInput.SelectedIndex = 1;
			this.cmbInput.Items.Add("多行文本框");
			if (styleid.Equals("mutiltext"))
				this.cmbInput.SelectedIndex = 2;
			this.cmbInput.Items.Add("单选下拉框");
			if (styleid.Equals("oneselect"))
				this.cmbInput.SelectedIndex = 3;
			this.cmbInput.Items.Add("多选下拉框");
			if (styleid.Equals("mutilselect"))
				this.cmbInput.SelectedIndex = 4;
			this.cmbInput.Items.Add("长多选下拉框");
			if (styleid.Equals("longmutilselect"))
				this.cmbInput.SelectedIndex = 5;
			this.cmbInput.DropDownStyle = ComboBoxStyle.DropDownList;
			if (styleid.Length <= 0)
				this.cmbInput.SelectedIndex = 0;
		}
		
		private void label11_Click(object sender, EventArgs e)
		{
			// The clicked label's text replaces the whole value, so 公式： leads to the formula
			// branch on submit.
			txtColumbValue.Text =((Label)sender).Text;
		}
	}
}
