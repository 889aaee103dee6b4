/*
 * Builds, fills and saves user-defined record forms whose fields are described by configuration
 * rows. Table names and captions come from SysParamService; column definitions come from
 * ColumnService. GetAllFields or GetAllFields_Model loads the definitions for PubShare.dtable into
 * the shared static dtNewColumn, which ShowExplorerControl, ShowNewDetail, the BindControl
 * overloads and BindSearchControl then read to lay out WinForms controls, so one of them must run
 * first. Saving maps CF01..CF50 name/value pairs onto a NewEntity and routes by an action string
 * to insert or update helpers; those helpers and the list queries set the inherited Function and
 * JSON fields before calling ExecuteDatabase or SearchList. Static fields such as mainkey, seeid,
 * DataSys, Tid, pageflag and icol carry state between calls; an "add" stores the mainkey that
 * later "addcon" and "updatecon" saves use.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.User;
using Com.TELMEBEX.Forms.NewSys;
using Com.TELMEBEX.Forms.SysParam;
using Com.Server.AppCode.Rule;
using System;
using Com.DataScript.Properties;

namespace Com.TELMEBEX.AppCode.NewSys
{
	/// <summary>
	/// Uses the request fields Function, JsonData, JsonCondition, Page and PageSize and the calls
	/// SearchList and ExecuteDatabase inherited from BusinessRule. Each remote method here writes
	/// those fields on the instance just before executing, so values from one call stay in place
	/// until the next call overwrites them.
	/// </summary>
	public class NewService : BusinessRule
	{
		/// <summary>
		/// Key of the record inserted by the last AddInfoEntity call, an 18-digit clock stamp.
		/// AddInfoEntity_Condition copies it into the new row, and UpdateInfo_Condition(NewEntity)
		/// filters on it.
		/// </summary>
		public static string mainkey = "";

		public static string mainName = "";

		/// <summary>
		/// Copied into NewEntity.Seeid on every save. ComboboxBin replaces it with the key chosen
		/// in FormSelect when the cf01 combo box is filled outside the tab context.
		/// </summary>
		public static string seeid = "";

		public static string condition = "";

		/// <summary>
		/// Rows per page. It is sent with GetList only on a call made while pageflag is 1.
		/// </summary>
		public static int pagesize = 18;

		/// <summary>
		/// When 1, the next GetList copies WinControl.page and pagesize onto the request and resets
		/// this to 0. Later GetList calls then reuse the Page and PageSize already on the instance
		/// until a caller sets the flag back to 1.
		/// </summary>
		public static int pageflag = 1;

		/// <summary>
		/// Written into Datasys by the add and update helpers except AddInfoEntity_Condition, which
		/// uses PubShare.dtable. UpdateInfo_Condition(NewEntity, string) also prepends it as a
		/// datasys filter.
		/// </summary>
		public static string DataSys = "";

		/// <summary>
		/// Row id copied into each saved entity. Update filters on it, and both add helpers send it
		/// as the 'tid' value of the request condition.
		/// </summary>
		public static string Tid = "0";

		/// <summary>
		/// Column definitions of the current table, filled by GetAllFields or GetAllFields_Model.
		/// Each row supplies columnName, mapfield, columnValue, inputenable and inputlength, plus
		/// styleid, status and searchEnable for the later overloads. Every layout method reads this
		/// table and does nothing per column while it is null.
		/// </summary>
		public static DataTable dtNewColumn = null;

		/// <summary>
		/// Number of layout columns used by BindControl while it places controls. Every overload
		/// switches to 3 when there are more than 20 definitions.
		/// </summary>
		public static int icol = 2;

		/// <summary>
		/// Looks up the Param_DefineList parameter whose PARAMNAME equals dtable and returns its
		/// remark, also storing that remark in FormNewName.newname. It returns null when nothing
		/// matches. Single quotes are doubled so the name stays one SQL string literal, and a null
		/// name is searched as empty.
		/// </summary>
		public string GetNewName(string dtable)
		{
			string result = "";
			SysParamService sysParamService = new SysParamService();
			string cond = "paramgroup=" + SystemEnum.Param_DefineList + " and PARAMNAME='" + (dtable ?? "").Replace("'", "''") + "'";
			DataTable sysList = sysParamService.GetSysList(cond);
			if (sysList != null && sysList.Rows.Count > 0)
			{
				result = sysList.Rows[0]["remark"].ToString();
				FormNewName.newname = result;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Takes the Param_NoUseModel parameter with the lowest tid, makes its PARAMNAME the
		/// current table (PubShare.dtable) and returns its remark. This changes which definitions
		/// GetAllFields loads next. When the group is empty it returns null and leaves
		/// PubShare.dtable unchanged.
		/// </summary>
		public string GetNewName()
		{
			string result = "";
			SysParamService sysParamService = new SysParamService();
			string cond = "paramgroup=" + SystemEnum.Param_NoUseModel + " order by tid asc";
			DataTable sysList = sysParamService.GetSysList(cond);
			if (sysList != null && sysList.Rows.Count > 0)
			{
				result = sysList.Rows[0]["remark"].ToString();
				PubShare.dtable = sysList.Rows[0]["PARAMNAME"].ToString();
				FormNewName.newname = result;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Returns parameters of the given group ordered by tid. With a null or empty paramvalue it
		/// returns all rows whose paramvalue is not '0'; otherwise it returns only rows matching
		/// paramvalue. For example, group G and value "2" give "paramgroup=G and paramvalue='2'
		/// order by tid". Any exception from the lookup yields null instead of propagating.
		/// </summary>
		public DataTable GetNewNameList(string paramgroup, string paramvalue)
		{
			SysParamService sysParamService = new SysParamService();
			DataTable sysList;
			try
			{
				string cond = string.Format("paramgroup={0} and paramvalue<>'0' order by tid", paramgroup);
				if (paramvalue != null && paramvalue.Length > 0)
				{
					cond = string.Format("paramgroup={0} and paramvalue='{1}' order by tid", paramgroup, paramvalue.Replace("'", "''"));
				}
				sysList = sysParamService.GetSysList(cond);
			}
			catch
			{
				sysList = null;
			}
			finally
			{
				sysParamService = null;
			}
			return sysList;
		}

		/// <summary>
		/// Returns the Param_SubTabItem parameters registered under the given main table name, with
		/// quotes doubled and null treated as empty. It returns null if the lookup throws.
		/// </summary>
		public DataTable GetTabNameList(string mainFrom_table)
		{
			SysParamService sysParamService = new SysParamService();
			DataTable sysList;
			try
			{
				string cond = string.Format("paramgroup={0} and paramname='{1}'", SystemEnum.Param_SubTabItem, (mainFrom_table ?? "").Replace("'", "''"));
				sysList = sysParamService.GetSysList(cond);
			}
			catch
			{
				sysList = null;
			}
			finally
			{
				sysParamService = null;
			}
			return sysList;
		}

		/// <summary>
		/// Returns every Param_DefineList parameter, or null if the lookup throws.
		/// </summary>
		public DataTable GetMainTabNameList()
		{
			SysParamService sysParamService = new SysParamService();
			DataTable sysList;
			try
			{
				string cond = string.Format("paramgroup={0}", SystemEnum.Param_DefineList);
				sysList = sysParamService.GetSysList(cond);
			}
			catch
			{
				sysList = null;
			}
			finally
			{
				sysParamService = null;
			}
			return sysList;
		}

		/// <summary>
		/// Turns a comma-separated table list into an SQL IN list, so "a,b" becomes paramname in
		/// ('a','b'). Quotes are doubled before the commas are replaced, so the added quotes stay
		/// single. Spaces after commas are kept: "a, b" searches for ' b'. A null list throws
		/// inside the try and so also yields null.
		/// </summary>
		public DataTable GetMainTabNameList(string maintab_tables)
		{
			SysParamService sysParamService = new SysParamService();
			DataTable sysList;
			try
			{
				string cond = string.Format("paramgroup={0} and paramname in ('{1}')", SystemEnum.Param_DefineList, maintab_tables.Replace("'", "''").Replace(",", "','"));
				sysList = sysParamService.GetSysList(cond);
			}
			catch
			{
				sysList = null;
			}
			finally
			{
				sysParamService = null;
			}
			return sysList;
		}

		/// <summary>
		/// Builds one NewEntity from the shared Tid, seeid and DataSys plus the given remark and
		/// table, then copies each CF01..CF50 value by column name. It dispatches on act as "add",
		/// "update", "addcon" or "updatecon"; any other act, including a different letter case,
		/// saves nothing and returns false. Names outside CF01..CF50 are ignored, and a later
		/// duplicate overwrites an earlier one. A null or empty list returns false and shows a
		/// warning unless the table is t_qzn_db.
		/// </summary>
		public bool SaveData_NewEntity(List<ColumnEntity> listNew, string vtable, string remark, string act)
		{
			bool result = false;
			if (listNew != null && listNew.Count > 0)
			{
				NewEntity newEntity = new NewEntity();
				newEntity.Tid = NewService.Tid;
				newEntity.Seeid = NewService.seeid;
				newEntity.Remark = remark;
				newEntity.Username = PubShare.UserName;
				newEntity.Vtable = vtable;
				newEntity.Datasys = NewService.DataSys;
				int i = 0;
				while (i < listNew.Count)
				{
					// ToUpper makes "cf07" and "CF07" fill the same property. A null ColumnName
					// would throw here.
					switch (listNew[i].ColumnName.ToUpper())
					{
					case "CF01":
						newEntity.Cf01 = listNew[i].ColumnValue;
						break;
					case "CF02":
						newEntity.Cf02 = listNew[i].ColumnValue;
						break;
					case "CF03":
						newEntity.Cf03 = listNew[i].ColumnValue;
						break;
					case "CF04":
						newEntity.Cf04 = listNew[i].ColumnValue;
						break;
					case "CF05":
						newEntity.Cf05 = listNew[i].ColumnValue;
						break;
					case "CF06":
						newEntity.Cf06 = listNew[i].ColumnValue;
						break;
					case "CF07":
						newEntity.Cf07 = listNew[i].ColumnValue;
						break;
					case "CF08":
						newEntity.Cf08 = listNew[i].ColumnValue;
						break;
					case "CF09":
						newEntity.Cf09 = listNew[i].ColumnValue;
						break;
					case "CF10":
						newEntity.Cf10 = listNew[i].ColumnValue;
						break;
					case "CF11":
						newEntity.Cf11 = listNew[i].ColumnValue;
						break;
					case "CF12":
						newEntity.Cf12 = listNew[i].ColumnValue;
						break;
					case "CF13":
						newEntity.Cf13 = listNew[i].ColumnValue;
						break;
					case "CF14":
						newEntity.Cf14 = listNew[i].ColumnValue;
						break;
					case "CF15":
						newEntity.Cf15 = listNew[i].ColumnValue;
						break;
					case "CF16":
						newEntity.Cf16 = listNew[i].ColumnValue;
						break;
					case "CF17":
						newEntity.Cf17 = listNew[i].ColumnValue;
						break;
					case "CF18":
						newEntity.Cf18 = listNew[i].ColumnValue;
						break;
					case "CF19":
						newEntity.Cf19 = listNew[i].ColumnValue;
						break;
					case "CF20":
						newEntity.Cf20 = listNew[i].ColumnValue;
						break;
					case "CF21":
						newEntity.Cf21 = listNew[i].ColumnValue;
						break;
					case "CF22":
						newEntity.Cf22 = listNew[i].ColumnValue;
						break;
					case "CF23":
						newEntity.Cf23 = listNew[i].ColumnValue;
						break;
					case "CF24":
						newEntity.Cf24 = listNew[i].ColumnValue;
						break;
					case "CF25":
						newEntity.Cf25 = listNew[i].ColumnValue;
						break;
					case "CF26":
						newEntity.Cf26 = listNew[i].ColumnValue;
						break;
					case "CF27":
						newEntity.Cf27 = listNew[i].ColumnValue;
						break;
					case "CF28":
						newEntity.Cf28 = listNew[i].ColumnValue;
						break;
					case "CF29":
						newEntity.Cf29 = listNew[i].ColumnValue;
						break;
					case "CF30":
						newEntity.Cf30 = listNew[i].ColumnValue;
						break;
					case "CF31":
						newEntity.Cf31 = listNew[i].ColumnValue;
						break;
					case "CF32":
						newEntity.Cf32 = listNew[i].ColumnValue;
						break;
					case "CF33":
						newEntity.Cf33 = listNew[i].ColumnValue;
						break;
					case "CF34":
						newEntity.Cf34 = listNew[i].ColumnValue;
						break;
					case "CF35":
						newEntity.Cf35 = listNew[i].ColumnValue;
						break;
					case "CF36":
						newEntity.Cf36 = listNew[i].ColumnValue;
						break;
					case "CF37":
						newEntity.Cf37 = listNew[i].ColumnValue;
						break;
					case "CF38":
						newEntity.Cf38 = listNew[i].ColumnValue;
						break;
					case "CF39":
						newEntity.Cf39 = listNew[i].ColumnValue;
						break;
					case "CF40":
						newEntity.Cf40 = listNew[i].ColumnValue;
						break;
					case "CF41":
						newEntity.Cf41 = listNew[i].ColumnValue;
						break;
					case "CF42":
						newEntity.Cf42 = listNew[i].ColumnValue;
						break;
					case "CF43":
						newEntity.Cf43 = listNew[i].ColumnValue;
						break;
					case "CF44":
						newEntity.Cf44 = listNew[i].ColumnValue;
						break;
					case "CF45":
						newEntity.Cf45 = listNew[i].ColumnValue;
						break;
					case "CF46":
						newEntity.Cf46 = listNew[i].ColumnValue;
						break;
					case "CF47":
						newEntity.Cf47 = listNew[i].ColumnValue;
						break;
					case "CF48":
						newEntity.Cf48 = listNew[i].ColumnValue;
						break;
					case "CF49":
						newEntity.Cf49 = listNew[i].ColumnValue;
						break;
					case "CF50":
						newEntity.Cf50 = listNew[i].ColumnValue;
						break;
					}
					i++;
				}
				// Each helper below overwrites some fields set above. Both adds set memberid,
				// username, datasys and regdate, "add" also generates mainkey, and "addcon" copies
				// mainkey.
				if (act.Equals("add"))
				{
					result = this.AddInfoEntity(newEntity);
				}
				else
				{
					if (act.Equals("update"))
					{
						result = this.Update(newEntity);
					}
					else
					{
						if (act.Equals("addcon"))
						{
							result = this.AddInfoEntity_Condition(newEntity);
						}
						else
						{
							if (act.Equals("updatecon"))
							{
								result = this.UpdateInfo_Condition(newEntity);
							}
						}
					}
				}
				newEntity = null;
			}
			else
			{
				// The comparison is case-insensitive, so T_QZN_DB is also exempt from the dialog
				// asking the user to set up categories before adding data.
				if (!vtable.ToLower().Equals("t_qzn_db"))
				{
					MessageBox.Show("请先设置类目，然后再添加资料！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			return result;
		}

		/// <summary>
		/// Loads the definitions whose datatable is PubShare.dtable into dtNewColumn. It returns
		/// the eight fixed system columns followed by each mapfield: definitions cf01 and cf02 give
		/// "tid,memberid,username,mainkey,seeid,remark,regdate,datasys,cf01,cf02". With no
		/// definitions only the eight system columns come back.
		/// </summary>
		public string GetAllFields()
		{
			ColumnService columnService = new ColumnService();
			string columnWhere = string.Format("datatable='{0}'", PubShare.dtable);
			NewService.dtNewColumn = columnService.GetColumnList(columnWhere);
			string fields = "tid,memberid,username,mainkey,seeid,remark,regdate,datasys";
			if (NewService.dtNewColumn != null && NewService.dtNewColumn.Rows.Count > 0)
			{
				for (int i = 0; i < NewService.dtNewColumn.Rows.Count; i++)
				{
					fields = fields + "," + NewService.dtNewColumn.Rows[i]["mapfield"].ToString();
				}
			}
			return fields;
		}

		/// <summary>
		/// Refreshes dtNewColumn the same way but returns only the mapfields. The "|" sentinel lets
		/// the first separator be dropped by removing "|,", so cf01 and cf02 build "|,cf01,cf02"
		/// and return "cf01,cf02". With no definitions there is no "|," to remove, and the result
		/// stays "|".
		/// </summary>
		public string GetAllFields_Model()
		{
			ColumnService columnService = new ColumnService();
			string columnWhere = string.Format("datatable='{0}'", PubShare.dtable);
			NewService.dtNewColumn = columnService.GetColumnList(columnWhere);
			string fields = "|";
			if (NewService.dtNewColumn != null && NewService.dtNewColumn.Rows.Count > 0)
			{
				for (int i = 0; i < NewService.dtNewColumn.Rows.Count; i++)
				{
					fields = fields + "," + NewService.dtNewColumn.Rows[i]["mapfield"].ToString();
				}
			}
			return fields.Replace("|,", "");
		}

		/// <summary>
		/// Takes the whole column filter from the caller and returns the definitions through
		/// dtColumn instead of dtNewColumn, so the shared layout state is not changed. An empty
		/// filter skips the lookup, leaves dtColumn null and returns an empty string. A null filter
		/// throws on cond.Length.
		/// </summary>
		public string GetAllFields(string cond, out DataTable dtColumn)
		{
			dtColumn = null;
			string result;
			if (cond.Length > 0)
			{
				ColumnService columnService = new ColumnService();
				string columnWhere = cond;
				dtColumn = columnService.GetColumnList(columnWhere);
				string fields = "tid,memberid,username,mainkey,seeid,remark,regdate,datasys";
				if (dtColumn != null && dtColumn.Rows.Count > 0)
				{
					for (int i = 0; i < dtColumn.Rows.Count; i++)
					{
						fields = fields + "," + dtColumn.Rows[i]["mapfield"].ToString();
					}
				}
				result = fields;
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Queries the current table (PubShare.dtable) through function KH0701, putting vdata under
		/// 'vdata' and cond under 'vwhere' in the request JSON. Afterwards it copies the total row
		/// count reported by BusinessRule into WinControl.recordCount.
		/// </summary>
		public DataTable GetList(string vdata, string cond)
		{
			base.Function = "KH0701";
			base.JsonData = "{" + string.Format("'vtable':'{0}','vdata':\"{1}\"", PubShare.dtable, vdata) + "}";
			base.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
			// Paging is set only on the first call after pageflag becomes 1. Later calls keep
			// whatever Page and PageSize are already on this instance.
			if (NewService.pageflag == 1)
			{
				base.Page = WinControl.page;
				base.PageSize = NewService.pagesize;
				NewService.pageflag = 0;
			}
			DataTable result = base.SearchList();
			WinControl.recordCount = BusinessRule.RecordCount;
			return result;
		}

		/// <summary>
		/// Same as the two-argument overload, but the table is given explicitly instead of taken
		/// from PubShare.dtable.
		/// </summary>
		public DataTable GetList(string vtable, string vdata, string cond)
		{
			base.Function = "KH0701";
			base.JsonData = "{" + string.Format("'vtable':'{0}','vdata':\"{1}\"", vtable, vdata) + "}";
			base.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
			if (NewService.pageflag == 1)
			{
				base.Page = WinControl.page;
				base.PageSize = NewService.pagesize;
				NewService.pageflag = 0;
			}
			DataTable result = base.SearchList();
			WinControl.recordCount = BusinessRule.RecordCount;
			return result;
		}

		/// <summary>
		/// Inserts through function KH0702 after stamping the current member, user, DataSys and
		/// date onto the entity. It returns true when ExecuteDatabase reports a count above zero.
		/// </summary>
		private bool AddInfoEntity(NewEntity newEntity)
		{
			base.Function = "KH0702";
			newEntity.Memberid = PubShare.Memberid;
			newEntity.Username = PubShare.UserName;
			// The key is the clock formatted as yyyyMMddHHmmssffff, which is 4+2+2+2+2+2+4 = 18
			// digits. It is also kept in the static mainkey so that later "addcon" and "updatecon"
			// saves attach to this record.
			NewService.mainkey = (newEntity.Mainkey = DateTime.Now.ToString("yyyyMMddHHmmssffff"));
			newEntity.Datasys = NewService.DataSys;
			newEntity.Regdate = PubShare.GetNowDate();
			base.JsonData = base.ObjectToJson(newEntity);
			base.JsonCondition = "{" + string.Format("'tid':'{0}'", newEntity.Tid) + "}";
			return base.ExecuteDatabase() > 0;
		}

		/// <summary>
		/// Inserts another row through KH0702 that reuses the static mainkey instead of generating
		/// one. Datasys is set to the current table name, PubShare.dtable, rather than DataSys.
		/// </summary>
		private bool AddInfoEntity_Condition(NewEntity newEntity)
		{
			base.Function = "KH0702";
			newEntity.Memberid = PubShare.Memberid;
			newEntity.Username = PubShare.UserName;
			newEntity.Mainkey = NewService.mainkey;
			newEntity.Datasys = PubShare.dtable;
			newEntity.Regdate = PubShare.GetNowDate();
			base.JsonData = base.ObjectToJson(newEntity);
			base.JsonCondition = "{" + string.Format("'tid':'{0}'", newEntity.Tid) + "}";
			return base.ExecuteDatabase() > 0;
		}

		/// <summary>
		/// Updates the row whose tid equals the entity's tid. Because this condition contains
		/// "tid", UpdateInfo_Condition adds no username or datasys filter.
		/// </summary>
		private bool Update(NewEntity newEntity)
		{
			string cond = string.Format("tid={0}", newEntity.Tid);
			return this.UpdateInfo_Condition(newEntity, cond);
		}

		/// <summary>
		/// Updates through function KH0703 every row whose mainkey equals the static mainkey. The
		/// user and DataSys are restamped on the entity first, and Regdate is left as the caller
		/// set it.
		/// </summary>
		private bool UpdateInfo_Condition(NewEntity newEntity)
		{
			base.Function = "KH0703";
			newEntity.Memberid = PubShare.Memberid;
			newEntity.Username = PubShare.UserName;
			newEntity.Datasys = NewService.DataSys;
			string cond = string.Format("mainkey='{0}'", NewService.mainkey);
			base.JsonData = base.ObjectToJson(newEntity);
			base.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
			return base.ExecuteDatabase() > 0;
		}

		/// <summary>
		/// Updates through KH0703 with a caller condition. A non-empty condition without "tid" in
		/// it (ignoring case) is narrowed to the current user and then to DataSys, unless it
		/// already mentions those words. For example, "cf01='x'" becomes "datasys='D' and
		/// username='U' and cf01='x'". These are substring tests, so any word containing "tid"
		/// skips both filters. An empty condition is sent unchanged.
		/// </summary>
		private bool UpdateInfo_Condition(NewEntity newEntity, string cond)
		{
			base.Function = "KH0703";
			newEntity.Memberid = PubShare.Memberid;
			newEntity.Username = PubShare.UserName;
			newEntity.Datasys = NewService.DataSys;
			if (cond.Length > 0 && cond.ToLower().IndexOf("tid") < 0)
			{
				if (cond.Length > 0 && cond.ToLower().IndexOf("username") < 0)
				{
					cond = string.Format("username='{0}' and {1}", PubShare.UserName, cond);
				}
				if (cond.Length > 0 && cond.ToLower().IndexOf("datasys") < 0)
				{
					cond = string.Format("datasys='{0}' and {1}", NewService.DataSys, cond);
				}
			}
			base.JsonData = base.ObjectToJson(newEntity);
			base.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
			return base.ExecuteDatabase() > 0;
		}

		/// <summary>
		/// Deletes through KH0704 the rows of dtable that match cond, exactly as given; no user or
		/// datasys filter is added. It returns true when ExecuteDatabase reports a count above
		/// zero.
		/// </summary>
		public bool DeleteInfo(string cond, string dtable)
		{
			base.Function = "KH0704";
			base.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
			base.JsonData = "{" + string.Format("'vtable':'{0}'", dtable) + "}";
			return base.ExecuteDatabase() > 0;
		}

		/// <summary>
		/// Clears the panel and adds one check box per definition. Boxes are placed five per row,
		/// 100 pixels apart across and 30 down, starting at (30, 15). Each box is named after its
		/// mapfield and is checked when inputenable is "1". The return value is the last row's top
		/// plus 45: seven definitions give rows 0 and 1, a last top of 45, and a result of 90. With
		/// no definitions it returns 60.
		/// </summary>
		public int ShowExplorerControl(Panel frmPanel)
		{
			frmPanel.Controls.Clear();
			int top = 15;
			int left = 30;
			if (NewService.dtNewColumn != null)
			{
				int row = -1;
				int perRow = 5;
				for (int i = 0; i < NewService.dtNewColumn.Rows.Count; i++)
				{
					if (i % perRow == 0)
					{
						row++;
						left = 30;
					}
					else
					{
						left += 100;
					}
					top = 15 + row * 30;
					string caption = NewService.dtNewColumn.Rows[i]["columnName"].ToString();
					string mapField = NewService.dtNewColumn.Rows[i]["mapfield"].ToString();
					string inputEnable = NewService.dtNewColumn.Rows[i]["inputenable"].ToString();
					bool check = inputEnable.ToLower().Equals("1");
					WinControl.SetControl_Panel(frmPanel, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_CheckBox(mapField, caption, check, 4, 9), 100, 0, left, top));
				}
			}
			return top + 45;
		}

		/// <summary>
		/// Read-only view of one record. For each definition it adds a value label to panelValue
		/// and, when titleEnable is set, a right-aligned caption to panelTitle; both use the same
		/// 22-pixel row step so the panels line up. Values come from the first row of initData. It
		/// returns the last top plus 27, so four definitions give 5 + 3*22 + 27 = 98, and none give
		/// 32.
		/// </summary>
		public int ShowNewDetail(Panel panelTitle, Panel panelValue, DataTable initData, bool titleEnable, ToolTip toolTip)
		{
			int x = 3;
			int y = 5;
			panelValue.Controls.Clear();
			panelTitle.Controls.Clear();
			ColumnService columnService = new ColumnService();
			if (NewService.dtNewColumn != null)
			{
				for (int i = 0; i < NewService.dtNewColumn.Rows.Count; i++)
				{
					string columnDescription = NewService.dtNewColumn.Rows[i]["columnName"].ToString();
					string viewMapField = NewService.dtNewColumn.Rows[i]["mapfield"].ToString();
					// These results are discarded, but the lookups still require inputenable and
					// inputlength columns to exist in the definitions table.
					NewService.dtNewColumn.Rows[i]["inputenable"].ToString();
					NewService.dtNewColumn.Rows[i]["inputlength"].ToString();
					string value = "";
					if (initData != null && initData.Rows.Count > 0)
					{
						value = this.GetColumnValue(initData, viewMapField);
						// Boolean text in any letter case is shown as the Chinese yes or no word;
						// any other value is shown as stored.
						value = value.ToLower().Equals("true") ? "是" : (value.ToLower().Equals("false") ? "否" : value);
					}
					y = 5 + i * 22;
					if (titleEnable)
					{
						panelTitle.Controls.Add(WinControl.SetControl_Label("titlename" + i.ToString(), columnDescription + "：", toolTip, ContentAlignment.MiddleRight, Color.SteelBlue, 70, 22, x, y));
					}
					panelValue.Controls.Add(WinControl.SetControl_Label("labelname" + i.ToString(), value, toolTip, ContentAlignment.MiddleLeft, Color.Black, 145, 22, x, y));
				}
			}
			y += 27;
			return y;
		}

		/// <summary>
		/// Lays out the edit form on a grid of colnum columns, or 3 when there are more than 20
		/// definitions, without clearing controls already in the group box. For each definition it
		/// chooses an initial value and a control kind, places the control at (left, 20 + row*30),
		/// and advances the cursor. Column starts are x = 10, 270 and, in three-column mode, 530;
		/// two-column controls are shifted 16 pixels right while placed. It returns the top of the
		/// last control placed, not a total height.
		/// </summary>
		public int BindControl(GroupBox frmGroupBox, DataTable initData, int colnum, EventHandler eventHandler)
		{
			int row = 0;
			int left = 10;
			int top = 20;
			ColumnService columnService = new ColumnService();
			if (NewService.dtNewColumn != null)
			{
				NewService.icol = colnum;
				if (NewService.dtNewColumn.Rows.Count > 20)
				{
					NewService.icol = 3;
				}
				for (int i = 0; i < NewService.dtNewColumn.Rows.Count; i++)
				{
					string caption = NewService.dtNewColumn.Rows[i]["columnName"].ToString();
					string columnValue = NewService.dtNewColumn.Rows[i]["columnValue"].ToString();
					string mapField = NewService.dtNewColumn.Rows[i]["mapfield"].ToString();
					string inputEnable = NewService.dtNewColumn.Rows[i]["inputenable"].ToString();
					string inputLength = NewService.dtNewColumn.Rows[i]["inputlength"].ToString();
					string requiredMark = "";
					string initialValue = "";
					// Each token check starts from the original columnValue, so when several
					// tokens are present only the last match is kept. The today's-date token
					// replaces the whole value with the current date and time. A row in initData
					// overrides all of them.
					if (columnValue.Contains("【自动编号】"))
					{
						initialValue = columnValue.Replace("【自动编号】", DateTime.Now.ToString("yyMMddHHmmss"));
					}
					if (columnValue.Contains("【当前登录用户】"))
					{
						initialValue = columnValue.Replace("【当前登录用户】", SystemEnum.UserName);
					}
					if (columnValue.Contains("【今日日期】"))
					{
						initialValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					}
					if (initData != null && initData.Rows.Count > 0)
					{
						initialValue = this.GetColumnValue(initData, mapField);
					}
					// inputlength, when set, gives the control width, and a non-numeric value
					// makes int.Parse throw. Widths above 125 count as wide, and 800 or more makes
					// a full block.
					int width = 125;
					if (inputLength.Length > 0)
					{
						width = int.Parse(inputLength);
					}
					// A wide control may not start in the last column. At x = 270 in two-column
					// mode or 530 in three-column mode, it wraps to the start of a new row first.
					if (width > 125 && ((left == 270 && NewService.icol == 2) || (left == 530 && NewService.icol == 3)))
					{
						left = 10;
						row++;
					}
					if (NewService.icol == 2)
					{
						left += 16;
					}
					top = 20 + row * 30;
					bool fullRow = false;
					// Full block: the width is fixed at 650, the panel height argument is 90, and
					// it starts at x = 10. The row counter then jumps by 3, so the next control is
					// placed three grid rows lower, below this block.
					if (width >= 800)
					{
						fullRow = true;
						row += 3;
						left = 10;
						width = 650;
						int panelHeight = 90;
						Color color = Color.Black;
						string fullRowMark = "";
						// A required field gets a dark red caption with the Chinese "required"
						// mark; the text box is pre-filled with the initial value when one exists,
						// otherwise with the raw columnValue.
						if (inputEnable.Equals("1"))
						{
							fullRowMark = "(必填)";
							color = Color.DarkRed;
						}
						if (initialValue.Length > 0)
						{
							columnValue = initialValue;
						}
						WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + fullRowMark + ": ", color), WinControl.SetControl_TextBox(mapField ?? "", columnValue, width, 75), width + 100, panelHeight, left, top));
					}
					else
					{
						// A definition whose columnValue contains this marker gets a combo box
						// with no items, the initial value and eventHandler attached; ComboboxBin
						// can later fill such a box with a single chosen entry.
						if (columnValue.Contains("系统中"))
						{
							Color color = Color.Black;
							if (inputEnable.Equals("1"))
							{
								requiredMark = "(必选)";
								color = Color.DarkRed;
							}
							WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", color), WinControl.SetControl_ComboBox(mapField, "", initialValue, eventHandler, width), width + 100, 0, left, top));
						}
						else
						{
							// A columnValue containing the Chinese enumeration comma or full-width
							// comma is treated as an option list and shown as a combo box built
							// from it, in a panel of fixed size 220.
							if (columnValue.IndexOf("、") >= 0 || columnValue.IndexOf("，") >= 0)
							{
								Color color = Color.Black;
								if (inputEnable.Equals("1"))
								{
									requiredMark = "(必选)";
									color = Color.DarkRed;
								}
								WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", color), WinControl.SetControl_ComboBox(mapField ?? "", columnValue, initialValue), 220, 0, left, top));
							}
							else
							{
								// Required fields whose caption contains the Chinese word for date
								// get a yyyy-MM-dd date picker that defaults to today. No required
								// mark is added on this path. An unparsable stored value makes
								// DateTime.Parse throw before the assignment, so the catch shows a
								// warning and falls back to a text box holding the original value.
								if (caption.IndexOf("日期") >= 0 && inputEnable.Equals("1"))
								{
									try
									{
										if (initialValue.Length > 0)
										{
											initialValue = DateTime.Parse(initialValue).ToString("yyyy-MM-dd");
										}
										else
										{
											initialValue = DateTime.Now.ToString("yyyy-MM-dd");
										}
										WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", Color.Black), WinControl.SetControl_DateTimePicker(mapField ?? "", "yyyy-MM-dd", initialValue), 220, 0, left, top));
									}
									catch (Exception ex)
									{
										MessageBox.Show("当前数据中的类目“" + caption + "”的类目值非日期格式，请更正！\r\n\r\n详细错误：" + ex.Message, "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", Color.Black), WinControl.SetControl_TextBox(mapField ?? "", initialValue, width), 220, 0, left, top));
									}
								}
								else
								{
									// Every other definition becomes a text box, pre-filled with
									// the initial value when there is one and otherwise with the
									// raw columnValue.
									Color color = Color.Black;
									if (inputEnable.Equals("1"))
									{
										requiredMark = "(必填)";
										color = Color.DarkRed;
									}
									if (initialValue.Length > 0)
									{
										columnValue = initialValue;
									}
									WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", color), WinControl.SetControl_TextBox(mapField ?? "", columnValue, width), width + 100, 0, left, top));
								}
							}
						}
					}
					// Cursor advance in two columns with narrow controls: start at 10, place at
					// 26, go back to 10, and move to 270. The next control is placed at 286, goes
					// back to 270, and because its width is at most 125 the row increments and the
					// cursor returns to 10. Three columns go 10 → 270 → 530 → 10 with a row
					// increment. A wide control at 10 ends its row in two-column mode or jumps to
					// 530 in three-column mode.
					if (!fullRow)
					{
						if (NewService.icol == 2)
						{
							left -= 16;
						}
						if (left == 270)
						{
							if (NewService.icol == 3)
							{
								left = 530;
							}
							if (width <= 125 && NewService.icol == 2)
							{
								row++;
								left = 10;
							}
						}
						else
						{
							if (left == 10)
							{
								left = 270;
								if (width > 125)
								{
									left = 10;
									if (NewService.icol == 2)
									{
										row++;
									}
									if (NewService.icol == 3)
									{
										left = 530;
									}
								}
							}
							else
							{
								left = 10;
								row++;
							}
						}
					}
					else
					{
						// After a full block, the next control starts at the first column of the
						// row counted past the block.
						left = 10;
					}
				}
				// The group box grows to row × 45 pixels when that exceeds 452; otherwise its
				// height is left as it was.
				int height = row * 45;
				if (height > 452)
				{
					frmGroupBox.Height = height;
				}
			}
			if (NewService.icol == 3 && left != 530)
			{
				row++;
			}
			return top;
		}

		/// <summary>
		/// Variant driven by styleid and status: it clears the group box first, uses column starts
		/// 10, 240 and 470, and marks required captions with "(*)". Width comes from styleid
		/// instead of inputlength: longtext and longmutilselect give 355, mutiltext gives a full
		/// block, and anything else gives 125. Most captions get titleEventHandler.
		/// </summary>
		public int BindControl(GroupBox frmGroupBox, DataTable initData, EventHandler titleEventHandler, EventHandler eventHandler)
		{
			int row = 0;
			int left = 10;
			int top = 20;
			ColumnService columnService = new ColumnService();
			if (NewService.dtNewColumn != null)
			{
				if (frmGroupBox.Controls != null && frmGroupBox.Controls.Count > 0)
				{
					frmGroupBox.Controls.Clear();
				}
				NewService.icol = 2;
				if (NewService.dtNewColumn.Rows.Count > 20)
				{
					NewService.icol = 3;
				}
				for (int i = 0; i < NewService.dtNewColumn.Rows.Count; i++)
				{
					string caption = NewService.dtNewColumn.Rows[i]["columnName"].ToString();
					string columnValue = NewService.dtNewColumn.Rows[i]["columnValue"].ToString();
					string mapField = NewService.dtNewColumn.Rows[i]["mapfield"].ToString();
					string inputEnable = NewService.dtNewColumn.Rows[i]["inputenable"].ToString();
					NewService.dtNewColumn.Rows[i]["inputlength"].ToString();
					string styleId = NewService.dtNewColumn.Rows[i]["styleid"].ToString().ToLower().Trim();
					string requiredMark = "";
					string initialValue = "";
					string status = NewService.dtNewColumn.Rows[i]["status"].ToString();
					// Definitions whose status is not "true" or "1" (any case) are skipped
					// entirely, so they consume no grid position. When initData has a row, its
					// field value is used even if it is empty, and tokens are ignored.
					if (status.ToLower().Equals("true") || status.ToLower().Equals("1"))
					{
						if (initData != null && initData.Rows.Count > 0)
						{
							initialValue = this.GetColumnValue(initData, mapField);
						}
						else
						{
							// Without a record, tokens supply defaults: the current user's
							// nickname, today's date, the time, or date and time. Each check
							// starts from the original columnValue, so a later match overwrites an
							// earlier one.
							if (columnValue.Contains("【当前用户】"))
							{
								initialValue = columnValue.Replace("【当前用户】", UserService.userEntity.Nick);
							}
							if (columnValue.Contains("【今日日期】"))
							{
								initialValue = DateTime.Now.ToString("yyyy-MM-dd");
							}
							if (columnValue.Contains("【现在时间】"))
							{
								initialValue = DateTime.Now.ToString("HH:mm:ss");
							}
							if (columnValue.Contains("【当前日期时间】"))
							{
								initialValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							}
						}
						int width = 125;
						if (styleId.Equals("longtext") || styleId.Equals("longmutilselect"))
						{
							width = 355;
						}
						if (styleId.Equals("mutiltext"))
						{
							width = 800;
						}
						// Same wrap rule as the first overload, but at x = 240 for two columns and
						// x = 470 for three.
						if (width > 125 && ((left == 240 && NewService.icol == 2) || (left == 470 && NewService.icol == 3)))
						{
							left = 10;
							row++;
						}
						if (NewService.icol == 2)
						{
							left += 16;
						}
						top = 20 + row * 30;
						bool fullRow = false;
						// The full block is 355 wide at x = 25 in two-column mode, or 585 wide at
						// x = 10 in three-column mode, with a 90-high panel. The row counter again
						// jumps by 3.
						if (width >= 800)
						{
							fullRow = true;
							row += 3;
							left = 25;
							width = 355;
							if (NewService.icol == 3)
							{
								width = 585;
								left = 10;
							}
							int panelHeight = 90;
							Color color = Color.Black;
							string fullRowMark = "";
							if (inputEnable.Equals("1"))
							{
								fullRowMark = "(*)";
								color = Color.DarkRed;
							}
							if (initialValue.Length > 0)
							{
								columnValue = initialValue;
							}
							WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + fullRowMark + ": ", color, titleEventHandler), WinControl.SetControl_TextBox(mapField ?? "", columnValue, width, 75), width + 100, panelHeight, left, top));
						}
						else
						{
							if (columnValue.Contains("系统中"))
							{
								Color color = Color.Black;
								if (inputEnable.Equals("1"))
								{
									requiredMark = "(*)";
									color = Color.DarkRed;
								}
								WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", color), WinControl.SetControl_ComboBox(mapField, "", initialValue, eventHandler, width), width + 100, 0, left, top));
							}
							else
							{
								// An option list becomes a check-box combo box sized by width for
								// the mutilselect and longmutilselect styles; otherwise it becomes
								// a single-choice combo box in a panel of size 230. These captions
								// keep the default colour.
								if (columnValue.IndexOf("、") >= 0 || columnValue.IndexOf("，") >= 0)
								{
									if (inputEnable.Equals("1"))
									{
										requiredMark = "(*)";
									}
									if (styleId.Equals("mutilselect") || styleId.Equals("longmutilselect"))
									{
										WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_CheckBoxComboBox(mapField ?? "", columnValue, initialValue, width), width + 100, 0, left, top));
									}
									else
									{
										WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_ComboBox(mapField ?? "", columnValue, initialValue), 230, 0, left, top));
									}
								}
								else
								{
									// For required date fields, an unparsable stored value
									// silently becomes today's date. Unlike the first overload, no
									// warning is shown and no text box is used.
									if (caption.IndexOf("日期") >= 0 && inputEnable.Equals("1"))
									{
										if (initialValue.Length > 0)
										{
											DateTime dateTime = DateTime.Now;
											if (DateTime.TryParse(initialValue, out dateTime))
											{
												initialValue = dateTime.ToString("yyyy-MM-dd");
											}
											else
											{
												initialValue = DateTime.Now.ToString("yyyy-MM-dd");
											}
										}
										else
										{
											initialValue = DateTime.Now.ToString("yyyy-MM-dd");
										}
										WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_DateTimePicker(mapField ?? "", "yyyy-MM-dd", initialValue), 220, 0, left, top));
									}
									else
									{
										if (inputEnable.Equals("1"))
										{
											requiredMark = "(*)";
										}
										if (initialValue.Length > 0)
										{
											columnValue = initialValue;
										}
										WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_TextBox(mapField ?? "", columnValue, width), width + 100, 0, left, top));
									}
								}
							}
						}
						// Same cursor rules as the first overload with column starts 240 and 470.
						// For example, three narrow controls in two-column mode are placed at x =
						// 26 and 256 on row 0, then at 26 on row 1.
						if (!fullRow)
						{
							if (NewService.icol == 2)
							{
								left -= 16;
							}
							if (left == 240)
							{
								if (NewService.icol == 3)
								{
									left = 470;
								}
								if (width <= 125 && NewService.icol == 2)
								{
									row++;
									left = 10;
								}
							}
							else
							{
								if (left == 10)
								{
									left = 240;
									if (width > 125)
									{
										left = 10;
										if (NewService.icol == 2)
										{
											row++;
										}
										if (NewService.icol == 3)
										{
											left = 470;
										}
									}
								}
								else
								{
									left = 10;
									row++;
								}
							}
						}
						else
						{
							left = 10;
						}
					}
				}
				// Same growth rule: the group box height is set only when row × 45 exceeds 452.
				int height = row * 45;
				if (height > 452)
				{
					frmGroupBox.Height = height;
				}
			}
			if (NewService.icol == 3 && left != 470)
			{
				row++;
			}
			return top;
		}

		/// <summary>
		/// Same as the previous overload except for different token spellings and one extra control
		/// kind. A columnValue containing the formula marker becomes a text box wired to
		/// eventMouse.
		/// </summary>
		public int BindControl(GroupBox frmGroupBox, DataTable initData, EventHandler titleEventHandler, EventHandler eventHandler, MouseEventHandler eventMouse)
		{
			int row = 0;
			int left = 10;
			int top = 20;
			ColumnService columnService = new ColumnService();
			if (NewService.dtNewColumn != null)
			{
				if (frmGroupBox.Controls != null && frmGroupBox.Controls.Count > 0)
				{
					frmGroupBox.Controls.Clear();
				}
				NewService.icol = 2;
				if (NewService.dtNewColumn.Rows.Count > 20)
				{
					NewService.icol = 3;
				}
				for (int i = 0; i < NewService.dtNewColumn.Rows.Count; i++)
				{
					string caption = NewService.dtNewColumn.Rows[i]["columnName"].ToString();
					string columnValue = NewService.dtNewColumn.Rows[i]["columnValue"].ToString();
					string mapField = NewService.dtNewColumn.Rows[i]["mapfield"].ToString();
					string inputEnable = NewService.dtNewColumn.Rows[i]["inputenable"].ToString();
					NewService.dtNewColumn.Rows[i]["inputlength"].ToString();
					string styleId = NewService.dtNewColumn.Rows[i]["styleid"].ToString().ToLower().Trim();
					string requiredMark = "";
					string initialValue = "";
					string status = NewService.dtNewColumn.Rows[i]["status"].ToString();
					if (status.ToLower().Equals("true") || status.ToLower().Equals("1"))
					{
						if (initData != null && initData.Rows.Count > 0)
						{
							initialValue = this.GetColumnValue(initData, mapField);
						}
						else
						{
							// Tokens for the current user, date, time and date-time are checked in
							// this order, each starting from the original columnValue. A later
							// match overwrites an earlier one.
							if (columnValue.Contains("【当前用户】"))
							{
								initialValue = columnValue.Replace("【当前用户】", UserService.userEntity.Nick);
							}
							if (columnValue.Contains("【当前日期】"))
							{
								initialValue = DateTime.Now.ToString("yyyy-MM-dd");
							}
							if (columnValue.Contains("【当前时间】"))
							{
								initialValue = DateTime.Now.ToString("HH:mm:ss");
							}
							if (columnValue.Contains("【日期时间】"))
							{
								initialValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
							}
						}
						int width = 125;
						if (styleId.Equals("longtext") || styleId.Equals("longmutilselect"))
						{
							width = 355;
						}
						if (styleId.Equals("mutiltext"))
						{
							width = 800;
						}
						if (width > 125 && ((left == 240 && NewService.icol == 2) || (left == 470 && NewService.icol == 3)))
						{
							left = 10;
							row++;
						}
						if (NewService.icol == 2)
						{
							left += 16;
						}
						top = 20 + row * 30;
						bool fullRow = false;
						if (width >= 800)
						{
							fullRow = true;
							row += 3;
							left = 25;
							width = 355;
							if (NewService.icol == 3)
							{
								width = 585;
								left = 10;
							}
							int panelHeight = 90;
							Color color = Color.Black;
							string fullRowMark = "";
							if (inputEnable.Equals("1"))
							{
								fullRowMark = "(*)";
								color = Color.DarkRed;
							}
							if (initialValue.Length > 0)
							{
								columnValue = initialValue;
							}
							WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + fullRowMark + ": ", color, titleEventHandler), WinControl.SetControl_TextBox(mapField ?? "", columnValue, width, 75), width + 100, panelHeight, left, top));
						}
						else
						{
							if (columnValue.Contains("系统中"))
							{
								Color color = Color.Black;
								if (inputEnable.Equals("1"))
								{
									requiredMark = "(*)";
									color = Color.DarkRed;
								}
								WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", color), WinControl.SetControl_ComboBox(mapField, "", initialValue, eventHandler, width), width + 100, 0, left, top));
							}
							else
							{
								// The formula check runs after the system-data marker but before
								// the option-list check, so a formula containing a list separator
								// still becomes a text box.
								if (columnValue.Contains("公式："))
								{
									if (inputEnable.Equals("1"))
									{
										requiredMark = "(*)";
									}
									// The formula text is cleared so the box shows only a stored
									// value, or nothing when there is none.
									columnValue = "";
									if (initialValue.Length > 0)
									{
										columnValue = initialValue;
									}
									WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_TextBox(mapField ?? "", columnValue, width, eventMouse), width + 100, 0, left, top));
								}
								else
								{
									if (columnValue.IndexOf("、") >= 0 || columnValue.IndexOf("，") >= 0)
									{
										if (inputEnable.Equals("1"))
										{
											requiredMark = "(*)";
										}
										if (styleId.Equals("mutilselect") || styleId.Equals("longmutilselect"))
										{
											WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_CheckBoxComboBox(mapField ?? "", columnValue, initialValue, width), width + 100, 0, left, top));
										}
										else
										{
											WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_ComboBox(mapField ?? "", columnValue, initialValue), 230, 0, left, top));
										}
									}
									else
									{
										if (caption.IndexOf("日期") >= 0 && inputEnable.Equals("1"))
										{
											if (initialValue.Length > 0)
											{
												DateTime dateTime = DateTime.Now;
												if (DateTime.TryParse(initialValue, out dateTime))
												{
													initialValue = dateTime.ToString("yyyy-MM-dd");
												}
												else
												{
													initialValue = DateTime.Now.ToString("yyyy-MM-dd");
												}
											}
											else
											{
												initialValue = DateTime.Now.ToString("yyyy-MM-dd");
											}
											WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_DateTimePicker(mapField ?? "", "yyyy-MM-dd", initialValue), 220, 0, left, top));
										}
										else
										{
											if (inputEnable.Equals("1"))
											{
												requiredMark = "(*)";
											}
											if (initialValue.Length > 0)
											{
												columnValue = initialValue;
											}
											WinControl.SetControl_GroupBox(frmGroupBox, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + requiredMark + ": ", titleEventHandler), WinControl.SetControl_TextBox(mapField ?? "", columnValue, width), width + 100, 0, left, top));
										}
									}
								}
							}
						}
						// Cursor advance identical to the previous overload, with column starts
						// 240 and 470.
						if (!fullRow)
						{
							if (NewService.icol == 2)
							{
								left -= 16;
							}
							if (left == 240)
							{
								if (NewService.icol == 3)
								{
									left = 470;
								}
								if (width <= 125 && NewService.icol == 2)
								{
									row++;
									left = 10;
								}
							}
							else
							{
								if (left == 10)
								{
									left = 240;
									if (width > 125)
									{
										left = 10;
										if (NewService.icol == 2)
										{
											row++;
										}
										if (NewService.icol == 3)
										{
											left = 470;
										}
									}
								}
								else
								{
									left = 10;
									row++;
								}
							}
						}
						else
						{
							left = 10;
						}
					}
				}
				int height = row * 45;
				if (height > 452)
				{
					frmGroupBox.Height = height;
				}
			}
			if (NewService.icol == 3 && left != 470)
			{
				row++;
			}
			return top;
		}

		/// <summary>
		/// Adds one search field for each definition whose searchEnable is 1, stacked 30 pixels
		/// apart at x = 5. Option lists get a combo box with no preset choice, and other
		/// definitions get an empty text box named by mapfield. Width is inputlength, or 300 when
		/// that is empty. It returns the last top plus 45: three fields give 15 + 2*30 + 45 = 120,
		/// and none give 60.
		/// </summary>
		public int BindSearchControl(Panel frmPanel)
		{
			int x = 5;
			int y = 15;
			ColumnService columnService = new ColumnService();
			if (NewService.dtNewColumn != null && NewService.dtNewColumn.Rows.Count > 0)
			{
				DataRow[] searchRows = NewService.dtNewColumn.Select("searchEnable=1");
				if (searchRows != null)
				{
					for (int i = 0; i < searchRows.Length; i++)
					{
						string caption = searchRows[i]["columnName"].ToString();
						string columnValue = searchRows[i]["columnValue"].ToString();
						string mapField = searchRows[i]["mapfield"].ToString();
						string inputLength = searchRows[i]["inputlength"].ToString();
						searchRows[i]["searchEnable"].ToString();
						NewService.dtNewColumn.Rows[i]["inputenable"].ToString();
						int width = 300;
						if (inputLength.Length > 0)
						{
							// A non-numeric inputlength makes int.Parse throw here.
							width = int.Parse(inputLength);
						}
						y = 15 + i * 30;
						if (columnValue.IndexOf("、") >= 0 || columnValue.IndexOf("，") >= 0)
						{
							WinControl.SetControl_Panel(frmPanel, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + "：", Color.Black), WinControl.SetControl_ComboBox(mapField ?? "", columnValue, ""), width + 100, 0, x, y));
						}
						else
						{
							WinControl.SetControl_Panel(frmPanel, WinControl.SetControl_Panel("panelname" + i.ToString(), WinControl.SetControl_Label("labelname" + i.ToString(), caption + "：", Color.Black), WinControl.SetControl_TextBox(mapField ?? "", "", width), width + 100, 0, x, y));
						}
					}
				}
			}
			y += 45;
			return y;
		}

		/// <summary>
		/// Finds the definition of the column named like the combo box in the current table and
		/// passes its viewperm and postperm to FormSelect through static fields. It then opens the
		/// selection dialog, and on OK rebinds the box to the chosen entry. FormSelect.isfromtab is
		/// read before the dialog opens, so a change the dialog makes to it does not affect this
		/// binding. The dialog and the table are both disposed afterwards.
		/// </summary>
		public void ComboBoxClick(ComboBox cmb)
		{
			string controlSource = cmb.Name;
			ColumnService columnService = new ColumnService();
			DataTable columnRecord = columnService.GetColumnRecord(controlSource, PubShare.dtable);
			if (columnRecord != null && columnRecord.Rows.Count > 0)
			{
				bool isfromtab = FormSelect.isfromtab.Equals("1");
				FormSelect.fromdb = columnRecord.Rows[0]["viewperm"].ToString();
				FormSelect.formfield = columnRecord.Rows[0]["postperm"].ToString();
				FormSelect formSelect = new FormSelect();
				if (formSelect.ShowDialog() == DialogResult.OK)
				{
					this.ComboboxBin(cmb, isfromtab);
				}
				formSelect.Dispose();
			}
			if (columnRecord != null)
			{
				columnRecord.Dispose();
			}
		}

		/// <summary>
		/// Replaces the combo box items with one entry, text FormSelect.selectName and value
		/// FormSelect.mainkey, and makes the box a drop-down list. Nothing changes unless both
		/// values are non-empty. When the box is named cf01 in any case and was not opened from a
		/// tab, the key also becomes seeid, which SaveData_NewEntity writes to the next saved
		/// record.
		/// </summary>
		private void ComboboxBin(ComboBox comboBox, bool isFromTab)
		{
			if (FormSelect.mainkey != null && FormSelect.mainkey.Length > 0 && FormSelect.selectName != null && FormSelect.selectName.Length > 0)
			{
				if (comboBox.Name.ToLower().Equals("cf01") && !isFromTab)
				{
					NewService.seeid = FormSelect.mainkey;
				}
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				ComboxItem comboxItem = new ComboxItem();
				comboxItem.CText = FormSelect.selectName;
				comboxItem.CValue = FormSelect.mainkey;
				List<ComboxItem> list = new List<ComboxItem>();
				list.Add(comboxItem);
				WinControl.BindCombox(comboBox, list, "CText", "CValue");
				comboxItem = null;
				comboBox = null;
			}
		}

		/// <summary>
		/// Returns the named field of the first row as text, matching column names
		/// case-sensitively. A missing column, empty table or empty name gives "", and so does the
		/// stored text "null". A DBNull value also becomes "" through ToString.
		/// </summary>
		private string GetColumnValue(DataTable dataTable, string columnName)
		{
			string text = "";
			if (columnName != null && columnName.Length > 0 && dataTable != null && dataTable.Rows.Count > 0)
			{
				for (int i = 0; i < dataTable.Columns.Count; i++)
				{
					if (dataTable.Columns[i].ColumnName.Equals(columnName))
					{
						text = dataTable.Rows[0][columnName].ToString();
						text = text == "null" ? "" : text;
						break;
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Sums the numeric cells of the listed grid columns over all rows and returns a line that
		/// starts with the Chinese word for total. Fields and titles are split on commas and paired
		/// by position. Each pair is prepended, so the output is reversed: fields "a,b" titled
		/// "A,B" with sums 3 and 5 give "B:5  A:3  " after the prefix. A grid with no rows returns
		/// "", and there must be at least as many titles as fields.
		/// </summary>
		public string ShowStaticInfo(DataGridView dgv, string strStaticList, string strStaticTitles)
		{
			string result = "";
			if (dgv != null && dgv.Rows.Count > 0)
			{
				string[] fields = strStaticList.Split(new char[]
				{
					','
				});
				string[] titles = strStaticTitles.Split(new char[]
				{
					','
				});
				double[] sums = new double[fields.Length];
				for (int i = 0; i < fields.Length; i++)
				{
					sums[i] = 0.0;
				}
				for (int j = 0; j < dgv.Rows.Count; j++)
				{
					for (int k = 0; k < fields.Length; k++)
					{
						string mapField = fields[k].Trim();
						string cellText = Convert.ToString(dgv.Rows[j].Cells[mapField].Value);
						// The dots are removed only for the PubShare.IsNumeric test, so "12.5" is
						// tested as "125" and then parsed and added as 12.5.
						if (cellText != null && cellText.Length > 0 && PubShare.IsNumeric(cellText.Replace(".", "")))
						{
							sums[k] += double.Parse(cellText);
						}
					}
				}
				string summary = "";
				for (int l = 0; l < fields.Length; l++)
				{
					summary = string.Format("{0}:{1}  ", titles[l].ToString(), sums[l].ToString()) + summary;
				}
				result = "合计：" + summary;
			}
			return result;
		}

		/// <summary>
		/// Runs function KH0707 with vdata and the condition 1=1. No table name is sent, and paging
		/// and WinControl.recordCount are left untouched.
		/// </summary>
		public DataTable SearchList(string vdata)
		{
			base.Function = "KH0707";
			base.JsonData = "{" + string.Format("'vdata':\"{0}\"", vdata) + "}";
			base.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", "1=1") + "}";
			return base.SearchList();
		}

		/// <summary>
		/// Function KH0706 query on an explicit table. It appends " order by tid desc" unless the
		/// condition already contains the exact lower-case text "order by"; an empty condition
		/// becomes just that clause. Page and PageSize left on the instance by an earlier GetList
		/// are not reset here.
		/// </summary>
		public DataTable GetData(string vtable, string vdata, string cond)
		{
			if (!cond.Contains("order by"))
			{
				cond += " order by tid desc";
			}
			base.Function = "KH0706";
			base.JsonData = "{" + string.Format("'vtable':'{0}','vdata':\"{1}\"", vtable, vdata) + "}";
			base.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", cond) + "}";
			return base.SearchList();
		}

		/// <summary>
		/// Same KH0707 call as SearchList, but the one vdata JSON string is sent as both the data
		/// and the condition.
		/// </summary>
		public DataTable StaticKHTypeList(string vdata)
		{
			base.Function = "KH0707";
			base.JsonCondition = (base.JsonData = "{" + string.Format("'vdata':\"{0}\"", vdata) + "}");
			return base.SearchList();
		}
	}
}
