/*
 * Builds and sends customer-record requests through the BusinessRule base, and lays out WinForms
 * controls for those records. Each data method sets a Function code plus the JsonData and
 * JsonCondition strings, then calls SearchList to read a table or ExecuteDatabase to write, where
 * a count above zero means success. Static fields hold state shared across calls. dtColumn and
 * sqldata_long/sqldata_short are filled once by GetAllFields, and the layout methods build nothing
 * while dtColumn is null. cf_seeid is set by a successful add and read by the update and by
 * GetOtherthing. ExecuteCFEntity checks the edited field values with message boxes before
 * dispatching to the add or update request.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.SysParam;
using Com.Server.AppCode.Rule;
using System.IO;
using System.Windows.Forms;
using GemBox.ExcelLite;

namespace Com.TELMEBEX.AppCode.Customer
{
    /// <summary>
    /// Every request shares the instance properties Function, JsonData, JsonCondition, Page and
    /// PageSize, so each method sets all the ones it needs before calling SearchList or
    /// ExecuteDatabase.
    /// </summary>
    public class CFService : BusinessRule
    {
        /// <summary>
        /// 每页行数
        /// </summary>
        public static int pagesize = 18;
        /// <summary>
        /// One-shot paging switch. When it is 1, the next GetCustomerList_SelectCondition call
        /// sends WinControl.page and pagesize and then resets it to 0, so paging applies to that
        /// single query.
        /// </summary>
        public static int pageflag = 0;
        /// <summary>
        /// Cleared to "" at the start of each add and set to the new record's seeid only when the
        /// add succeeds. ExecCF_Update and GetOtherthing use it as their record key.
        /// </summary>
        public static string cf_seeid = "";
        /// <summary>
        /// Copied into the entity's Tid by ExecuteCFEntity, so it must hold the target record's tid
        /// before an update is saved.
        /// </summary>
        public static string cf_tid = "0";
        /// <summary>
        /// Loaded only inside GetAllFields. The layout methods read its columnName, mapfield,
        /// inputenable, inputlength, status, columnValue and searchEnable columns.
        /// </summary>
        public static DataTable dtColumn = null;   //客户所有字段显示情况数据表
        public static string condition = "";     //查询条件
        /// <summary>
        /// Both start with the same five fixed columns once built, so after the first GetAllFields
        /// call sqldata_long is never empty and the build is not repeated.
        /// </summary>
        public static string sqldata_long = "", sqldata_short = "";
        /// <summary>
        /// BindControl resets this to 2 at the start of each layout and sets it to 3 when dtColumn
        /// has more than 20 rows.
        /// </summary>
        public static int icol = 2;  //控件显示列数，默认为2列

        /// <summary>
        /// Turns a list of name/value pairs into one CFEntity and saves it. It returns false
        /// without saving when the list is null or empty, when CF05 or CF06 fails its check, or
        /// when act is neither "add" nor "update". Names are matched case-sensitively against CF01
        /// to CF50, and a name outside that set is ignored. When the same name appears twice, the
        /// later value wins.
        /// </summary>
        public bool ExecuteCFEntity(List<ColumnEntity> listCF, string sOther, string act)
        {
            bool saved = false;
            if (listCF != null && listCF.Count > 0)
            {
                // Tid comes from the static cf_tid, Remark is stamped with the current local time
                // such as 2024-03-05 14:07:09, and Memberid is taken from the signed-in account.
                CFEntity cfEntity = new CFEntity();
                cfEntity.Tid = CFService.cf_tid;
                cfEntity.Otherthing = sOther;   //其他
                cfEntity.Remark = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");   //时间
                cfEntity.Memberid = PubShare.Memberid;   //账户编号
                for (int i = 0; i < listCF.Count; i++)
                {
                    switch (listCF[i].ColumnName)
                    {
                        case "CF01": cfEntity.Cf01 = listCF[i].ColumnValue; break;
                        case "CF02": cfEntity.Cf02 = listCF[i].ColumnValue; break;
                        case "CF03": cfEntity.Cf03 = listCF[i].ColumnValue; break;
                        case "CF04": cfEntity.Cf04 = listCF[i].ColumnValue; break;
                        // CF05 must be digits, with several numbers allowed when separated by
                        // commas. A null, empty or whitespace-only value skips the check and is
                        // stored as given.
                        case "CF05":
                            if (listCF[i].ColumnValue != null && listCF[i].ColumnValue.Trim().Length > 0)
                            {
                                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^[0-9]*$");
                                // ASCII comma, 、, ASCII semicolon and full-width semicolon are all
                                // turned into the full-width comma. The normalized text is written
                                // back into the caller's list item, so the caller sees the change
                                // even when the check then fails.
                                string svalue = listCF[i].ColumnValue.Replace(",", "，").Replace("、", "，").Replace(";", "，").Replace("；", "，");
                                listCF[i].ColumnValue = svalue;
                                if (svalue.IndexOf("，") >= 0)
                                {
                                    // Each separator is replaced by a digit on a working copy
                                    // only, so the regex sees nothing but digits. For example
                                    // "123;456" becomes "123，456" to store and "1231456" to test,
                                    // which passes. "12a" fails, and so does " 123" because this
                                    // copy is not trimmed.
                                    svalue = svalue.Replace("，", "1");
                                }
                                if (r.IsMatch(svalue))
                                {
                                    cfEntity.Cf05 = listCF[i].ColumnValue;
                                }
                                else
                                {
                                    // The column's display name is looked up only to word the
                                    // warning. The early return stops the loop, so no entity is
                                    // saved.
                                    ColumnService cs = new ColumnService();
                                    string cname = cs.GetColumnName(listCF[i].ColumnName);
                                    MessageBox.Show(cname + "必须是数字，多个" + cname + "用逗号隔开！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    cs = null; cname = null; return false;
                                }
                            }
                            else
                            {
                                cfEntity.Cf05 = listCF[i].ColumnValue;
                            }
                            break;
                        case "CF06":   //联系电话
                            if (listCF[i].ColumnValue != null && listCF[i].ColumnValue.Trim().Length > 0)
                            {
                                // CF06 must be at least five digits with nothing else, so "12345"
                                // passes while "1234" or "0755-123456" fail. In .NET, \d also
                                // accepts non-ASCII Unicode digits.
                                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"^\d{5,}$");
                                if (r.IsMatch(listCF[i].ColumnValue))
                                {
                                    cfEntity.Cf06 = listCF[i].ColumnValue;
                                }
                                else
                                {
                                    ColumnService cs = new ColumnService();
                                    string cname = cs.GetColumnName(listCF[i].ColumnName);
                                    MessageBox.Show(cname + "必须是不少于五位的数字！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    cs = null; cname = null; return false;
                                }
                            }
                            else
                            {
                                cfEntity.Cf06 = listCF[i].ColumnValue;
                            }
                            break;
                        case "CF07": cfEntity.Cf07 = listCF[i].ColumnValue; break;
                        case "CF08": cfEntity.Cf08 = listCF[i].ColumnValue; break;
                        case "CF09": cfEntity.Cf09 = listCF[i].ColumnValue; break;
                        case "CF10": cfEntity.Cf10 = listCF[i].ColumnValue; break;
                        case "CF11": cfEntity.Cf11 = listCF[i].ColumnValue; break;
                        case "CF12": cfEntity.Cf12 = listCF[i].ColumnValue; break;
                        case "CF13": cfEntity.Cf13 = listCF[i].ColumnValue; break;
                        case "CF14": cfEntity.Cf14 = listCF[i].ColumnValue; break;
                        case "CF15": cfEntity.Cf15 = listCF[i].ColumnValue; break;
                        case "CF16": cfEntity.Cf16 = listCF[i].ColumnValue; break;
                        case "CF17": cfEntity.Cf17 = listCF[i].ColumnValue; break;
                        case "CF18": cfEntity.Cf18 = listCF[i].ColumnValue; break;
                        case "CF19": cfEntity.Cf19 = listCF[i].ColumnValue; break;
                        case "CF20": cfEntity.Cf20 = listCF[i].ColumnValue; break;
                        case "CF21": cfEntity.Cf21 = listCF[i].ColumnValue; break;
                        case "CF22": cfEntity.Cf22 = listCF[i].ColumnValue; break;
                        case "CF23": cfEntity.Cf23 = listCF[i].ColumnValue; break;
                        case "CF24": cfEntity.Cf24 = listCF[i].ColumnValue; break;
                        case "CF25": cfEntity.Cf25 = listCF[i].ColumnValue; break;
                        case "CF26": cfEntity.Cf26 = listCF[i].ColumnValue; break;
                        case "CF27": cfEntity.Cf27 = listCF[i].ColumnValue; break;
                        case "CF28": cfEntity.Cf28 = listCF[i].ColumnValue; break;
                        case "CF29": cfEntity.Cf29 = listCF[i].ColumnValue; break;
                        case "CF30": cfEntity.Cf30 = listCF[i].ColumnValue; break;
                        case "CF31": cfEntity.Cf31 = listCF[i].ColumnValue; break;
                        case "CF32": cfEntity.Cf32 = listCF[i].ColumnValue; break;
                        case "CF33": cfEntity.Cf33 = listCF[i].ColumnValue; break;
                        case "CF34": cfEntity.Cf34 = listCF[i].ColumnValue; break;
                        case "CF35": cfEntity.Cf35 = listCF[i].ColumnValue; break;
                        case "CF36": cfEntity.Cf36 = listCF[i].ColumnValue; break;
                        case "CF37": cfEntity.Cf37 = listCF[i].ColumnValue; break;
                        case "CF38": cfEntity.Cf38 = listCF[i].ColumnValue; break;
                        case "CF39": cfEntity.Cf39 = listCF[i].ColumnValue; break;
                        case "CF40": cfEntity.Cf40 = listCF[i].ColumnValue; break;
                        case "CF41": cfEntity.Cf41 = listCF[i].ColumnValue; break;
                        case "CF42": cfEntity.Cf42 = listCF[i].ColumnValue; break;
                        case "CF43": cfEntity.Cf43 = listCF[i].ColumnValue; break;
                        case "CF44": cfEntity.Cf44 = listCF[i].ColumnValue; break;
                        case "CF45": cfEntity.Cf45 = listCF[i].ColumnValue; break;
                        case "CF46": cfEntity.Cf46 = listCF[i].ColumnValue; break;
                        case "CF47": cfEntity.Cf47 = listCF[i].ColumnValue; break;
                        case "CF48": cfEntity.Cf48 = listCF[i].ColumnValue; break;
                        case "CF49": cfEntity.Cf49 = listCF[i].ColumnValue; break;
                        case "CF50": cfEntity.Cf50 = listCF[i].ColumnValue; break;
                    }
                }
                // The duplicate policy is read from system parameter group 105, B_Customer. With
                // "1" the user is asked and Cancel aborts, with "2" a warning is shown and the
                // save aborts, and with "3" the save aborts without a message.
                if (IsRepeatCustomer(cfEntity, act))
                {
                    SysParamService sps = new SysParamService();
                    string bmessage = sps.GetParamInfo("paramvalue", "paramgroup=105 and paramname='B_Customer'");
                    sps = null;
                    if (bmessage.Equals("1"))
                    {
                        bmessage = "信息";
                        if (MessageBox.Show("客户" + bmessage + "有重复，是否确定添加？", "友情提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (bmessage.Equals("2"))
                    {
                        bmessage = "名称";
                        MessageBox.Show("抱歉，客户" + bmessage + "有重复，请重新输入！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    else if (bmessage.Equals("3"))
                    {
                        bmessage = "联系方式";
                        return false;
                    }
                }

                // Cf13 is kept only when it reads "true" in any letter case, so "TRUE" is stored
                // as is. Null, empty or any other text is stored as "False".
                if (cfEntity.Cf13 != null && cfEntity.Cf13.ToLower().Equals("true"))  //数据状态
                {
                }
                else
                {
                    cfEntity.Cf13 = "False";
                }

                // act is compared case-sensitively, so "Add" or "UPDATE" saves nothing and the
                // method returns false.
                if (act.Equals("add"))
                {
                    saved = ExecCF_Add(cfEntity);
                }
                else if (act.Equals("update"))
                {
                    saved = ExecCF_Update(cfEntity);
                }
                cfEntity = null;
            }
            return saved;
        }

        private bool IsRepeatCustomer(CFEntity cf, string act)
        {
            return false;
        }

        /// <summary>
        /// 判断信息是否重复
        /// </summary>      
        /// <param name="sAct"></param>
        /// <param name="sCondition"></param>
        /// <param name="dt"></param>
        /// <param name="tid"></param>
        /// <param name="smessage"></param>
        /// <returns></returns>
        private bool IsRepeatMessage(string sAct, string sCondition, DataTable dt, string tid, string smessage)
        {
            // For an update, the record's own tid is excluded before searching. With tid 7 and
            // condition CF01='x', the search becomes tid<>7 and (CF01='x'). A match on any row
            // counts as a repeat.
            bool repeated = false;
            if (sAct.Equals("update"))
            {
                sCondition = string.Format("tid<>{0} and ({1})", tid, sCondition);
            }

            //判断是否重复
            if (sCondition.IndexOf("tid") >= 0)
            {
                //修改时判断条件
                dt = GetCustomerList_SelectCondition("CF01", sCondition);
                repeated = dt != null && dt.Rows.Count > 0;
            }
            else
            {
                //根据条件判断存在
                dt = GetCustomerList_SelectCondition("CF01", sCondition);
                repeated = dt != null && dt.Rows.Count > 0;
            }
            // The warning is shown here as a side effect, so callers only need to stop on a true
            // result.
            if (repeated)
            {
                //若重复，则不能保存
                MessageBox.Show("抱歉，" + smessage + "已存在，请重新输入！\r\n\r\n提示：若不需要重复判断，可在“控制面板”中的“基本设置”中配置。", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return repeated;
        }

        /// <summary>
        /// 查询客户列表
        /// </summary>
        /// <param name="vdata">查询字段</param>
        /// <param name="vwhere">条件</param>
        /// <returns></returns>
        public DataTable GetCustomerList_SelectCondition(string vdata, string vwhere)
        {
            // vwhere and vdata must not be null, because their Length is read. An empty vwhere
            // becomes 1=1, which every row meets. An empty vdata falls back to sqldata_short,
            // which is itself empty until GetAllFields has run.
            this.Function = "KH0401";
            if (vwhere.Length <= 0)   //条件
            {
                vwhere = "1=1";
            }
            if (vdata.Length <= 0)
            {
                vdata = CFService.sqldata_short;
            }
            // The field list and condition go inside double quotes under single-quoted keys. For
            // example, vdata "tid,CF01" yields {'vdata':"tid,CF01"}.
            this.JsonData = "{" + string.Format("'vdata':\"{0}\"", vdata) + "}";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", vwhere) + "}";
            // When pageflag is not 1, Page and PageSize are left as this instance last had them.
            if (pageflag == 1)
            {
                this.Page = WinControl.page;
                this.PageSize = CFService.pagesize;
                pageflag = 0;
            }
            DataTable dtOut = this.SearchList();
            // The total reported by the base class is copied for the pager after every call,
            // whether or not the request was paged.
            WinControl.recordCount = BusinessRule.RecordCount;
            return dtOut;
        }

        /// <summary>
        /// 获取评论
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable GetRemark_ExploreList(string condition)
        {
            this.Function = "KH0406";
            // Unlike the customer list query, an empty condition is sent as is, with no 1=1
            // default.
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", condition) + "}";
            DataTable dtOut = this.SearchList();
            return dtOut;
        }

        /// <summary>
        /// 获取所有字段名，并生成SQL语句查询数据
        /// </summary>
        /// <returns></returns>
        public string GetAllFields()
        {
            // The table name is set on every call, even when the cached field lists are returned
            // unchanged.
            PubShare.dtable = "t_kh_cf";    //数据表
            if (sqldata_long.Length <= 0)
            {
                ColumnService cs = new ColumnService();
                // The column definitions are loaded here and only here, so dtColumn is not
                // refreshed on later calls in the same process.
                dtColumn = cs.GetColumnList("");
                sqldata_long = "tid,remark,memberid,mainkey,seeid";
                sqldata_short = "tid,remark,memberid,mainkey,seeid";
                if (dtColumn != null && dtColumn.Rows.Count > 0)   //判断是否有数据
                {
                    int j = 0;
                    for (int i = 0; i < dtColumn.Rows.Count; i++)
                    {
                        string enable = dtColumn.Rows[i]["inputenable"].ToString();   //是否允许修改
                        sqldata_long += "," + dtColumn.Rows[i]["mapfield"].ToString();
                        // Only the first five mapfields, in dtColumn row order, go into the short
                        // list, while the long list gets all of them. For example, mapfields CF01
                        // to CF08 give a short list ending ",CF01,CF02,CF03,CF04,CF05" before the
                        // checks below.
                        if (j < 5)
                        {
                            sqldata_short += "," + dtColumn.Rows[i]["mapfield"].ToString();
                            j++;
                        }
                    }
                }
                // CF05 and CF07 are appended when missing, so the short list always contains them.
                // In the example above only CF07 is added.
                if (sqldata_short.IndexOf("CF05") < 0)
                {
                    sqldata_short += ",CF05";
                }
                if (sqldata_short.IndexOf("CF07") < 0)  //性别
                {
                    sqldata_short += ",CF07";
                }
                return sqldata_long;
            }
            else
            {
                return sqldata_long;
            }
        }

        /// <summary>
        /// 添加客户
        /// </summary>
        /// <param name="cf"></param>
        /// <returns></returns>
        private bool ExecCF_Add(CFEntity cf)
        {
            // Memberid and Username are overwritten from the session, whatever the caller set.
            // Mainkey and Seeid are each filled by a separate PubShare.GetDateString call.
            this.Function = "KH0402";
            cf.Memberid = PubShare.Memberid;
            cf.Username = PubShare.UserName;
            cf.Mainkey = PubShare.GetDateString();
            cf.Seeid = PubShare.GetDateString();
            this.JsonData = this.ObjectToJson(cf);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','seeid':'{1}'", PubShare.Memberid, cf.Seeid) + "}";
            int intRes = this.ExecuteDatabase();
            // The key is cleared before the result is checked, so a failed add leaves it "" rather
            // than pointing at the previously added record.
            cf_seeid = "";
            if (intRes > 0)
            {
                cf_seeid = cf.Seeid;
            }
            return intRes > 0;
        }

        /// <summary>
        /// 修改客户
        /// </summary>
        /// <param name="cf"></param>
        /// <returns></returns>
        private bool ExecCF_Update(CFEntity cf)
        {
            this.Function = "KH0403";
            cf.Memberid = PubShare.Memberid;
            // Any property serialized with the text null as its value becomes an empty string, for
            // example 'Cf08':'null' becomes 'Cf08':''.
            this.JsonData = this.ObjectToJson(cf).Replace("':'null'", "':''");
            // The record is identified by both the entity's Tid and the static cf_seeid, so both
            // must describe the same record before this runs.
            this.JsonCondition = "{" + string.Format("'tid':'{0}','seeid':'{1}'", cf.Tid, cf_seeid) + "}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 删除客户
        /// </summary>
        /// <param name="seeid"></param>
        /// <returns></returns>
        public bool deleteCustomer(string seeid)
        {
            this.Function = "KH0405";
            this.JsonCondition = "{" + string.Format("'seeid':'{0}'", seeid) + "}";
            // The condition text is also sent as the data.
            this.JsonData = this.JsonCondition;
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 批量删除客户
        /// </summary>
        /// <param name="seeids"></param>
        /// <returns></returns>
        public bool deleteCustomerList(string seeids)
        {
            this.Function = "KH0422";
            // seeids is placed verbatim inside the parentheses. For example "'a','b'" gives seeid
            // in ('a','b'), so the caller supplies any quoting and commas.
            string sID = "seeid in (" + seeids + ")";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", sID) + "}";
            this.JsonData = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 清空客户
        /// </summary>
        /// <returns></returns>
        public bool ClearCustomer()
        {
            // This sends the same request code as the batch delete, but with 1=1, a condition
            // every row meets, alongside the current memberid.
            this.Function = "KH0422";
            string sID = "1=1";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", sID) + "}";
            this.JsonData = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 对象根据属性名找值
        /// </summary>
        /// <param name="dtable"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private string GetPropertyValue(DataTable dtable, string columnName)
        {
            // Reads one column from the first row only. It returns "" when the name is null or
            // empty, the table is null or has no rows, or no column has exactly that name,
            // compared case-sensitively.
            string sOut = "";
            if (columnName != null && columnName.Length > 0)
            {
                if (dtable != null && dtable.Rows.Count > 0)
                {
                    for (int i = 0; i < dtable.Columns.Count; i++)
                    {
                        if (dtable.Columns[i].ColumnName.Equals(columnName))
                        {
                            sOut = dtable.Rows[0][columnName].ToString();
                            // A DBNull converts to "", and the literal text "null" is also mapped
                            // to "".
                            sOut = sOut == "null" ? "" : sOut;
                            break;
                        }
                    }
                }
            }
            return sOut;
        }

        /// <summary>
        /// 获取客户的其他相关事项
        /// </summary>
        /// <returns></returns>
        public string GetOtherthing()
        {
            // The lookup uses the static cf_seeid, so it reflects whichever record was last added
            // or had its key set.
            string sOther = this.GetInfo("otherthing", "t_kh_customer", string.Format("seeid='{0}'", cf_seeid));
            return sOther;
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="valueField"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public string GetCustField(string valueField, string condition)
        {
            // The field and condition are passed straight to GetInfo against t_kh_cf.
            string info = this.GetInfo(valueField, "t_kh_cf", condition);
            return info;
        }

        /// <summary>
        /// 绑定信息显示控件
        /// </summary>
        /// <param name="frmPanel"></param>
        /// <returns></returns>
        public int ShowExplorerControl(Panel frmPanel)
        {
            // Lays out one checked checkbox per column definition, five to a row, spaced 100 px
            // apart horizontally and 30 px apart vertically. Each checkbox is named by its
            // mapfield and labelled with its column name.
            frmPanel.Controls.Clear();
            int iHeight = 15;
            int iLeft = 30;
            if (dtColumn != null)
            {
                int row = -1;   //每排控件初始值
                int perRow = 5;   //每行数据个数为5个
                for (int i = 0; i < dtColumn.Rows.Count; i++)
                {
                    // Worked trace: i = 7 is the third item of row 1, so iLeft = 30 + 100 + 100 =
                    // 230 and iHeight = 15 + 1 * 30 = 45.
                    if (i % perRow == 0)   //调整控件Y轴
                    {
                        row++;
                        iLeft = 30;
                    }
                    else   //调整控件X轴
                    {
                        iLeft = iLeft + 100;
                    }
                    iHeight = 15 + row * 30;

                    string name = dtColumn.Rows[i]["columnName"].ToString();
                    string mapfield = dtColumn.Rows[i]["mapfield"].ToString();
                    string enable = dtColumn.Rows[i]["inputenable"].ToString();   //是否允许修改

                    WinControl.SetControl_Panel(frmPanel,
                        WinControl.SetControl_Panel("panelname" + i.ToString(),
                        WinControl.SetControl_CheckBox(mapfield, name, true,
                        4, 9), 100, 0, iLeft, iHeight));
                }
            }
            // The return value is the last row's top plus 45. With 12 columns the last row is 2,
            // so 75 + 45 = 120. With dtColumn null or empty it is 15 + 45 = 60.
            int iTop = iHeight + 45;
            return iTop;
        }

        /// <summary>
        /// 绑定客户信息（详情）
        /// </summary>
        /// <param name="panelTitle"></param>
        /// <param name="panelValue"></param>
        /// <param name="initData"></param>
        /// <param name="titleEnable"></param>
        /// <param name="toolTip"></param>
        /// <returns></returns>
        public int ShowCustomerInfo(Panel panelTitle, Panel panelValue, DataTable initData, bool titleEnable, ToolTip toolTip)
        {
            // Fills two panels with matching label pairs: right-aligned titles 70 px wide and
            // left-aligned values 145 px wide at the same top, so the two panels line up row by
            // row. Both panels are cleared first.
            int left = 3;
            int top = 5;
            panelValue.Controls.Clear();
            panelTitle.Controls.Clear();
            ColumnService cs = new ColumnService();

            if (dtColumn != null)
            {
                int count = 0;  //隐藏列数量
                for (int i = 0; i < dtColumn.Rows.Count; i++)
                {
                    string columnName = dtColumn.Rows[i]["columnName"].ToString();
                    string mapfield = dtColumn.Rows[i]["mapfield"].ToString();
                    string enable = dtColumn.Rows[i]["inputenable"].ToString();   //是否允许修改
                    string inputlength = dtColumn.Rows[i]["inputlength"].ToString();  //控件宽度
                    string sValue = "";
                    // Hidden columns take no slot, because every hidden column seen so far moves
                    // later rows up by 22 px. With rows 0 to 3 and row 1 hidden, the tops are 5,
                    // 27 and 49. The position is computed before the hidden check.
                    top = 5 + i * 22 - count * 22;
                    string ssta = dtColumn.Rows[i]["status"].ToString();
                    if (ssta.Equals("0"))   //隐藏列
                    {
                        count++;
                        continue;
                    }

                    if (initData != null && initData.Rows.Count > 0)
                    {
                        sValue = this.GetPropertyValue(initData, mapfield);
                        // Boolean text, in any letter case, is shown as 是 or 否, and other values
                        // are shown unchanged.
                        sValue = sValue.ToLower() == "true" ? "是" : sValue.ToLower() == "false" ? "否" : sValue;
                    }

                    // When titleEnable is false the title panel is still cleared but stays empty,
                    // and only the values are added.
                    if (titleEnable)
                    {
                        panelTitle.Controls.Add(
                        WinControl.SetControl_Label("titlename" + i.ToString(), columnName + "：", toolTip,
                        ContentAlignment.MiddleRight, Color.SteelBlue,
                        70, 22, left, top));
                    }

                    panelValue.Controls.Add(
                                WinControl.SetControl_Label("labelname" + i.ToString(), sValue, toolTip,
                                ContentAlignment.MiddleLeft, Color.Black, 145, 22, left, top));
                }
            }
            // Returns the last computed row top plus 27, leaving space below the final label.
            top = top + 27;
            return top;
        }

        /// <summary>
        /// 绑定信息录入控件
        /// </summary>
        /// <param name="frmGroupBox"></param>
        /// <param name="initData"></param>
        /// <returns></returns>
        public int BindControl(GroupBox frmGroupBox, DataTable initData)
        {
            // Lays out one input control per visible column on a grid of left slots 10, 270 and
            // 530. Two-column mode uses the first two slots, and three-column mode uses all three.
            // Wide inputs (width over 125) take extra room.
            int row = 0;   //控件调整系数
            int left_gb = 10;   //左边
            int top_gb = 20;    //上边
            ColumnService cs = new ColumnService();

            if (dtColumn != null)
            {
                icol = 2;
                if (dtColumn.Rows.Count > 20)
                {
                    icol = 3;
                }
                int iColumn = dtColumn.Rows.Count;
                for (int i = 0; i < dtColumn.Rows.Count; i++)
                {
                    string columnName = dtColumn.Rows[i]["columnName"].ToString();
                    string columnValue = dtColumn.Rows[i]["columnValue"].ToString();
                    string mapfield = dtColumn.Rows[i]["mapfield"].ToString();
                    string enable = dtColumn.Rows[i]["inputenable"].ToString();   //是否允许修改
                    string inputlength = dtColumn.Rows[i]["inputlength"].ToString();  //控件宽度
                    string sternName = "";
                    string sValue = "";
                    string ssta = dtColumn.Rows[i]["status"].ToString();
                    if (ssta.Equals("0"))   //隐藏列
                    {
                        continue;
                    }

                    if (initData != null && initData.Rows.Count > 0)
                    {
                        sValue = this.GetPropertyValue(initData, mapfield);
                    }
                    // An empty inputlength keeps the 125 px default. Non-numeric text makes
                    // int.Parse throw a FormatException out of this method.
                    int itxtlen = 125;    //输入框默认宽度
                    if (inputlength.Length > 0)
                    {
                        itxtlen = int.Parse(inputlength);
                    }


                    // A wide input never starts in the last slot of a row. If it would, it moves
                    // to slot 10 of the next row first.
                    if ((itxtlen > 125) && (left_gb == 270) && (icol == 2) || ((itxtlen > 125) && (left_gb == 530) && (icol == 3)))
                    {
                        left_gb = 10;
                        row++;
                    }
                    // In two-column mode the control is drawn 16 px right of the slot. The shift
                    // is undone after placement so the slot checks below still compare against 10,
                    // 270 and 530.
                    if (icol == 2)
                    {
                        left_gb = left_gb + 16;
                    }
                    top_gb = 20 + row * 30;

                    // A column whose preset value contains 、 or ， becomes a drop-down built from
                    // that text, with the record's value passed as the current choice.
                    if (columnValue.IndexOf("、") >= 0 || columnValue.IndexOf("，") >= 0)   //下拉框
                    {
                        Color cValue = Color.Black;
                        if (enable.Equals("1"))   //必填
                        {
                            sternName = "(必选)";
                            cValue = Color.DarkRed;
                        }

                        WinControl.SetControl_GroupBox(frmGroupBox,
                        WinControl.SetControl_Panel("panelname" + i.ToString(),
                                        WinControl.SetControl_Label("labelname" + i.ToString(), columnName + sternName + ": ", cValue),
                                        WinControl.SetControl_ComboBox(mapfield, columnValue, sValue), 220, 0, left_gb, top_gb));
                    }
                    else if (columnName.IndexOf("日期") >= 0 && enable.Equals("1"))  //时间
                    {
                        // A required column whose display name contains 日期 gets a yyyy-MM-dd date
                        // picker, defaulting to today when the record has no value. This branch is
                        // tested before the CF10 branch, so it wins for a column that matches
                        // both.
                        try
                        {
                            if (sValue.Length <= 0)
                            {
                                DateTime dttime = DateTime.Now;
                                sValue = dttime.ToString("yyyy-MM-dd");    //2010-10-30
                            }
                            else
                            {
                                DateTime dttime = DateTime.Parse(sValue);
                                sValue = dttime.ToString("yyyy-MM-dd");    //2010-10-30
                            }

                            WinControl.SetControl_GroupBox(frmGroupBox,
                                    WinControl.SetControl_Panel("panelname" + i.ToString(),
                                        WinControl.SetControl_Label("labelname" + i.ToString(), columnName + sternName + ": ", Color.Black),
                                        WinControl.SetControl_DateTimePicker(mapfield, "yyyy-MM-dd", sValue), 220, 0, left_gb, top_gb));
                        }
                        catch (Exception ex)
                        {
                            // When the stored value is not a date, the user is warned and a plain
                            // text box holding the raw value is placed instead.
                            MessageBox.Show("当前数据中的类目“" + columnName + "”的类目值非日期格式，请更正！\r\n\r\n详细错误：" + ex.Message, "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            WinControl.SetControl_GroupBox(frmGroupBox,
                                    WinControl.SetControl_Panel("panelname" + i.ToString(),
                                        WinControl.SetControl_Label("labelname" + i.ToString(), columnName + sternName + ": ", Color.Black),
                                        WinControl.SetControl_TextBox(mapfield, sValue, itxtlen), 220, 0, left_gb, top_gb));
                        }
                    }
                    else if (mapfield.IndexOf("CF10") >= 0 && enable.Equals("1"))  //日期
                    {
                        // Required CF10 gets a month-day picker defaulting to today. Unlike the
                        // branch above, a value DateTime.Parse cannot read throws out of
                        // BindControl.
                        if (sValue.Length <= 0)
                        {
                            DateTime dttime = DateTime.Now;
                            sValue = dttime.ToString("MM-dd");
                        }
                        else
                        {
                            DateTime dttime = DateTime.Parse(sValue);
                            sValue = dttime.ToString("MM-dd");
                        }
                        WinControl.SetControl_GroupBox(frmGroupBox,
                                WinControl.SetControl_Panel("panelname" + i.ToString(),
                                    WinControl.SetControl_Label("labelname" + i.ToString(), columnName + sternName + ": ", Color.Black),
                                    WinControl.SetControl_DateTimePicker(mapfield, "MM-dd", sValue), 220, 0, left_gb, top_gb));
                    }
                    else
                    {
                        Color cValue = Color.Black;
                        if (enable.Equals("1"))   //必填
                        {
                            sternName = "(必填)";
                            cValue = Color.DarkRed;
                        }

                        // A text box shows the record's value when there is one, and otherwise the
                        // column's preset text.
                        if (sValue.Length > 0)
                        {
                            columnValue = sValue;
                        }

                        WinControl.SetControl_GroupBox(frmGroupBox,
                                WinControl.SetControl_Panel("panelname" + i.ToString(),
                                        WinControl.SetControl_Label("labelname" + i.ToString(), columnName + sternName + ": ", cValue),
                                        WinControl.SetControl_TextBox(mapfield, columnValue, itxtlen),
                                        itxtlen + 100, 0, left_gb, top_gb));
                    }

                    // Advancing to the next slot works as follows. From 270, three-column mode
                    // moves to 530, while two-column mode starts a new row for a narrow input.
                    // From 530, a new row starts. From 10, a narrow input moves to 270. A wide
                    // input in two-column mode fills the row, and in three-column mode it skips to
                    // 530.
                    if (icol == 2)
                        left_gb = left_gb - 16;

                    //换行列
                    if (left_gb == 270)
                    {
                        if (icol == 3)
                            left_gb = 530;
                        if (itxtlen <= 125 && icol == 2)
                        {
                            row++;
                            left_gb = 10;
                        }
                    }
                    else if (left_gb == 530)
                    {
                        left_gb = 10;
                        row++;
                    }
                    else
                    {
                        if (itxtlen > 125)
                        {
                            left_gb = 10;
                            if (icol == 2)
                            {
                                row++;
                            }
                            if (icol == 3)   //三列
                                left_gb = 530;
                        }
                        else
                        {
                            left_gb = 270;
                        }
                    }
                }
                // Worked trace in two-column mode with narrow, narrow, wide, narrow: the inputs
                // land at (26, row 0), (286, row 0), (26, row 1) and (26, row 2). That leaves row
                // = 2 and a returned top of 80.
                int sHeight = row * 45;   //groupbox高度
                // The group box only grows. The height is replaced only when row * 45 exceeds 452,
                // which means 11 rows or more.
                if (sHeight > 452)   //GROUPBOX最大高度
                {
                    frmGroupBox.Height = sHeight;
                }
            }

            if (icol == 3)
            {
                if (left_gb != 530)
                {
                    row++;
                }
            }

            // Returns the top of the last placed input, not the bottom of the layout.
            return top_gb;
        }

        /// <summary>
        /// 绑定信息查询控件
        /// </summary>
        /// <param name="frmPanel"></param>
        /// <returns></returns>
        public int BindSearchControl(Panel frmPanel)
        {
            // Only column definitions with searchEnable=1 get a search control, stacked one per 30
            // px line. Each is a drop-down when the preset value has 、 or ， and a text box
            // otherwise, with an empty starting value.
            int left = 5;     //左边
            int top = 15;    //上边
            ColumnService cs = new ColumnService();

            if (dtColumn != null && dtColumn.Rows.Count > 0)
            {
                DataRow[] drs = dtColumn.Select("searchEnable=1");
                if (drs != null)
                {
                    int count = 0;   //初始化隐藏列个数
                    for (int i = 0; i < drs.Length; i++)
                    {
                        string columnName = drs[i]["columnName"].ToString();
                        string columnValue = drs[i]["columnValue"].ToString();
                        string mapfield = drs[i]["mapfield"].ToString();
                        string inputlength = drs[i]["inputlength"].ToString();  //控件宽度
                        string enable = drs[i]["searchEnable"].ToString();   //是否允许查询
                        int itxtlen = 300;    //输入框默认宽度
                        if (inputlength.Length > 0)
                        {
                            itxtlen = int.Parse(inputlength);
                        }
                        // As in ShowCustomerInfo, hidden rows are subtracted before they are
                        // skipped. With rows 0 to 2 and row 1 hidden, the tops are 15 and 45.
                        top = 15 + (i - count) * 30;

                        string ssta = drs[i]["status"].ToString();
                        if (ssta.Equals("0"))   //不显示列
                        {
                            count++;
                            continue;
                        }

                        if (columnValue.IndexOf("、") >= 0 || columnValue.IndexOf("，") >= 0)   //下拉框
                        {
                            WinControl.SetControl_Panel(frmPanel,
                             WinControl.SetControl_Panel("panelname" + i.ToString(),
                                             WinControl.SetControl_Label("labelname" + i.ToString(), columnName + "：", Color.Black),
                                             WinControl.SetControl_ComboBox(mapfield, columnValue, ""), itxtlen + 100, 0, left, top));
                        }
                        else
                        {
                            WinControl.SetControl_Panel(frmPanel,
                             WinControl.SetControl_Panel("panelname" + i.ToString(),
                                             WinControl.SetControl_Label("labelname" + i.ToString(), columnName + "：", Color.Black),
                                             WinControl.SetControl_TextBox(mapfield, "", itxtlen), itxtlen + 100, 0, left, top));
                        }
                    }
                }
            }
            // Returns the last computed top plus 45. With no search columns it is 15 + 45 = 60.
            top = top + 45;
            return top;
        }

        /// <summary>
        /// 获取常用客户通信录
        /// </summary>
        /// <param name="vdata">查询字段</param>
        /// <param name="vwhere">条件</param>
        /// <returns></returns>
        public DataTable GetNeedCFList(string vdata, string vwhere)
        {
            // Works like GetCustomerList_SelectCondition, with empty vwhere becoming 1=1, but it
            // never pages and does not update the record count.
            this.Function = "KH0407";
            if (vwhere.Length <= 0)   //条件
            {
                vwhere = "1=1";
            }
            if (vdata.Length <= 0)
            {
                // The default field list is fixed here and does not depend on GetAllFields.
                vdata = "tid,remark,memberid,seeid,CF01,CF02,CF03,CF04,CF05,CF06,CF07,CF10,CF12,CF13";
            }
            this.JsonData = "{" + string.Format("'vdata':\"{0}\"", vdata) + "}";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", vwhere) + "}";
            DataTable dtOut = this.SearchList();
            return dtOut;
        }

        /// <summary>
        /// 获取条数
        /// </summary>
        /// <param name="vwhere"></param>
        /// <returns></returns>
        public string GetCounts(string vwhere)
        {
            // GetInfo runs count(1) on t_kh_cf. A null or empty result is reported as "0", so
            // callers always get numeric text back.
            string counts = this.GetInfo("count(1) as counts", "t_kh_cf", vwhere);
            if (counts != null && counts.Length > 0)
            {
                return counts;
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// 获取客户
        /// </summary>
        /// <param name="vwhere"></param>
        /// <returns></returns>
        public DataTable GetCFs(string vwhere)
        {
            this.Function = "KH0408";
            // vwhere is sent as given, and an empty condition is not replaced.
            this.JsonCondition = "{'vwhere':\"" + vwhere + "\"}";
            DataTable dt = this.SearchList();
            return dt;
        }

        /// <summary>
        /// 导出到EXCEL
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sExcelFileName"></param>
        /// <param name="lstColumnText"></param>
        public void DataExport_ToExcel(DataTable dt, string sExcelFileName, List<string> lstColumnText)
        {
            // The checks run in order: no rows, no columns, then more than 65535 rows or more than
            // 256 columns. These are the legacy .xls sheet limits of 65536 rows and 256 columns,
            // with one row used by the header.
            if (dt == null || dt.Rows.Count <= 0)
            {
                MessageBox.Show("没有数据可供导出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (dt == null || dt.Columns.Count <= 0)
            {
                MessageBox.Show("没有数据可供导出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (dt == null || dt.Rows.Count > 65535)
            {
                MessageBox.Show("数据记录数太多（最多不能超过65535条），不能导出到Execl！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (dt == null || dt.Columns.Count > 256)
            {
                MessageBox.Show("数据记录数太多（最多不能超过256列），不能导出到Execl！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ExcelFile excelFile = new ExcelFile();
                ExcelWorksheet excelWorksheet = excelFile.Worksheets.Add("Sheet1");   //创建sheet1

                int iColumns = dt.Columns.Count;
                int iRows = dt.Rows.Count;

                for (int i = 0; i < iColumns; i++)
                {
                    // Titles are taken by column position, so lstColumnText needs at least as many
                    // entries as dt has columns, or the index throws.
                    string title = lstColumnText[i].ToString();    //取得列标题
                    // The font size is given in twentieths of a point, so 12 * 20 sets a 12 pt
                    // header.
                    excelWorksheet.Cells[0, i].Value = title;

                    //设置字体
                    excelWorksheet.Cells[0, i].Style.Font.Size = 12 * 20;   //设置表头文字大小      
                    excelWorksheet.Cells[0, i].SetBorders(MultipleBorders.All, System.Drawing.Color.Blue, LineStyle.None);   //设置边框样式
                    excelWorksheet.Columns[i].Style.WrapText = true;   //自动换行
                    excelWorksheet.Columns[i].Style.HorizontalAlignment = HorizontalAlignmentStyle.Center;    //水平居中
                    excelWorksheet.Columns[i].Style.VerticalAlignment = VerticalAlignmentStyle.Center;   //垂直居中
                    excelWorksheet.Cells[0, i].Style.ShrinkToFit = true;  //自动缩放为文字大小
                }
                for (int j = 0; j < iRows; j++)
                {
                    for (int i = 0; i < iColumns; i++)
                    {
                        // Only the exact trimmed text "True" or "False" becomes 是 or 否, so "true"
                        // is exported unchanged. Data starts on sheet row 1, below the header.
                        if (dt.Rows[j][i].ToString().Trim().Length > 0 && (dt.Rows[j][i].ToString().Trim() == "True" || dt.Rows[j][i].ToString().Trim() == "False"))
                        {
                            if (dt.Rows[j][i].ToString().Trim() == "True")   //是否
                            {
                                excelWorksheet.Cells[j + 1, i].Value = "是";
                            }
                            else
                            {
                                excelWorksheet.Cells[j + 1, i].Value = "否";
                            }
                        }
                        else
                        {
                            excelWorksheet.Cells[j + 1, i].Value = dt.Rows[j][i].ToString().Trim();
                        }
                    }
                }
                // The workbook is written in the legacy .xls format to the given path.
                excelFile.SaveXls(sExcelFileName);
            }
        }

        /// <summary>
        /// 导出信息到文件
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sPath"></param>
        private void ExportDataTableRecord_ToFile(DataTable dt, string sPath)
        {
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // An existing file is appended to, and a missing one is created.
                if (File.Exists(sPath))
                {
                    fs = new FileStream(sPath, FileMode.Append);
                }
                else
                {
                    fs = new FileStream(sPath, FileMode.OpenOrCreate);
                }
                sw = new StreamWriter(fs);

                if (dt != null && dt.Rows.Count > 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // The builder is reused across rows. Each line is every value followed by
                        // a comma, then CRLF, encoded with the system default code page and
                        // written straight to the stream.
                        sb.Remove(0, sb.Length);
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            sb.Append(dt.Rows[j][i].ToString());
                            sb.Append(",");
                        }
                        byte[] bs = System.Text.Encoding.Default.GetBytes(sb.ToString() + "\r\n");
                        fs.Write(bs, 0, bs.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the path and swallowed, so the caller gets no signal
                // that the export stopped.
                Com.Server.AppCode.Common.CFileLog.ExceptionToLog("导出信息到文件出现异常 : " + sPath + "\r\n" + ex.Message);
            }
            finally
            {
                // The writer is closed before the stream, and each only if it was created.
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// 更新客户信息
        /// </summary>
        /// <returns></returns>
        public bool UpdateCust(CFEntity cf, string vwhere)
        {
            // Writes the whole serialized entity to every record matched by vwhere, sent verbatim.
            this.Function = "KH0411";
            this.JsonData = this.ObjectToJson(cf);
            this.JsonCondition = "{'vwhere':\"" + vwhere + "\"}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 修改串码重复标识
        /// </summary>
        /// <param name="vwhere"></param>
        /// <returns></returns>
        public bool UpdateRepeat(string vwhere)
        {
            // Sends only the current memberid as data, with vwhere selecting which records are
            // marked.
            this.Function = "KH0418";
            this.JsonData = "{'memberid':'" + PubShare.Memberid + "'}";
            this.JsonCondition = "{'vwhere':\"" + vwhere + "\"}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 获取串码重复客户列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetRepeatCusts(string vdata, string isrepeat)
        {
            // vdata chooses the returned fields, and isrepeat is passed single-quoted as the
            // filter.
            this.Function = "KH0419";
            this.JsonData = "{" + string.Format("'vdata':\"{0}\"", vdata) + "}";
            this.JsonCondition = "{'isrepeat':'" + isrepeat + "'}";
            DataTable dtOut = this.SearchList();
            return dtOut;
        }

        /// <summary>
        /// 导入当前未归档数据
        /// </summary>
        /// <returns></returns>
        public bool InportData()
        {
            // Both the data and the condition carry just the current memberid.
            this.Function = "KH0417";
            this.JsonData = "{'memberid':'" + PubShare.Memberid + "'}";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 清空非本月客户
        /// </summary>
        /// <returns></returns>
        public bool ClearNotMonthCust()
        {
            // Both the data and the condition carry just the current memberid. The request code
            // alone decides which records are cleared.
            this.Function = "KH0420";
            this.JsonData = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// 修改客户
        /// </summary>
        /// <param name="cf"></param>
        /// <param name="vwhere"></param>
        /// <returns></returns>
        public bool updateQQStat(CFEntity cf, string vwhere)
        {
            // A condition containing an empty id list "tid in ()" returns false without sending a
            // request.
            if (vwhere.IndexOf("tid in ()") >= 0)
                return false;
            this.Function = "KH0412";
            this.JsonData = this.ObjectToJson(cf);
            this.JsonCondition = "{'vwhere':\"" + vwhere + "\"}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// Writes the serialized entity to the record whose seeid is given.
        /// </summary>
        public bool updateOtherthing(CFEntity cf, string seeid)
        {
            this.Function = "KH0414";
            this.JsonData = this.ObjectToJson(cf);
            this.JsonCondition = "{" + string.Format("'seeid':'{0}'", seeid) + "}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// The current memberid is sent as the condition alongside the serialized entity.
        /// </summary>
        public bool AddOtherthing(CFEntity cf)
        {
            this.Function = "KH0413";
            this.JsonData = this.ObjectToJson(cf);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }

        /// <summary>
        /// vwhere selects the rows, and the current memberid is sent as the data.
        /// </summary>
        public bool DeleteOtherthing(string vwhere)
        {
            this.Function = "KH0415";
            this.JsonData = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            this.JsonCondition = "{'vwhere':\"" + vwhere + "\"}";
            int intRes = this.ExecuteDatabase();
            return intRes > 0;
        }
    }
}
