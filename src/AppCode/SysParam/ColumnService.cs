/*
 * Keeps the column (category) settings that map display titles to storage fields such as CF01.
 * ColumnEntity is a string-only record of one setting, serialized whole by ObjectToJson for
 * writes. ColumnService reads settings in two ways. Quick lookups filter the in-memory
 * NewService.dtNewColumn and return the first match, or an empty string or null. Other reads and
 * all writes set the inherited Function, JsonData and JsonCondition, then call SearchList or
 * ExecuteDatabase, counting a positive result as success. The static mapfieldNew must be set
 * before AddColumn. HelpService opens the help form on a topic.
 */
using System;
using Com.Server.AppCode.Rule;
using System.Data;
using System.Windows.Forms;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.NewSys;
namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 类目实体
    /// </summary>
    public class ColumnEntity
    {
        /// <summary>
        /// Backing fields. Every value, flags and numbers such as width and order included, is a
        /// string, and each stays null until set.
        /// </summary>
        private string _tid;
        private string _columnname;
        private string _columnvalue;
        private string _searchenable;
        private string _removeenable;
        private string _memberid;
        private string _inputenable;
        private string _mapfield;
        private string _datatable;
        private string _ordernum;
        private string _styleid;
        private string _stylename;
        private string _importEnable;
        private string _formfield;
        private string _fromdb;  //代表该列是属于那个表中的

        private string _columnwidth;  //列宽

        private string _status;     //状态 添加，编辑，删除
        private string _threads;         //进度

        /// <summary>
        /// 列状态  add  edit  public
        /// </summary>
        public string Status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// 添加资料时候的进度
        /// </summary>
        public string Threads
        {
            set { _threads = value; }
            get { return _threads; }
        }

        public string ColumnWidth
        {
            // AddColumn sets this to 100 for each new column.
            get { return _columnwidth; }
            set { _columnwidth = value;}
        }

        public string Fromdb
        {
            get { return _fromdb; }
            set { _fromdb = value; }
        }

        public string Formfield
        {
            get { return _formfield; }
            set { _formfield = value; }
        }

        public string ImportEnable
        {
            get { return _importEnable; }
            set { _importEnable = value; }
        }

        /// <summary>
        /// 资料类别
        /// </summary>
        public string Styleid
        {
            set { _styleid = value; }
            get { return _styleid; }
        }

        public string StyleName 
        {
            get { return _stylename; }
            set { _stylename = value; }
        }

        /// <summary>
        /// 主建关键字id
        /// </summary>
        public string Tid
        {
            set { _tid = value; }
            get { return _tid; }
        }

        /// <summary>
        /// 列名称
        /// </summary>
        public string ColumnName
        {
            set { _columnname = value; }
            get { return _columnname; }
        }
        /// <summary>
        /// 列值
        /// </summary>
        public string ColumnValue
        {
            set { _columnvalue = value; }
            get { return _columnvalue; }
        }
        /// <summary>
        /// 是否可以查询0系统类目不支持查询  1系统类目支持查询
        /// </summary>
        public string SearchEnable
        {
            set { _searchenable = value; }
            get { return _searchenable; }
        }
        /// <summary>
        /// 是否可以删除  0系统类目不可以删除  1.自定义类目支持删除
        /// </summary>
        public string RemoveEnable
        {
            // AddColumn marks every column it adds as removable by setting this to 1.
            set { _removeenable = value; }
            get { return _removeenable; }
        }
        /// <summary>
        /// 会员记录集
        /// </summary>
        public string Memberid
        {
            // AddColumn and UpdateColumnAll overwrite this with PubShare.Memberid before sending;
            // UpdateColumn(ColumnEntity) sends whatever the caller set.
            set { _memberid = value; }
            get { return _memberid; }
        }
        /// <summary>
        /// 类目是否启用  0不启用  1启用
        /// </summary>
        public string InputEnable
        {
            set { _inputenable = value; }
            get { return _inputenable; }
        }
        /// <summary>
        /// 系统映射集
        /// </summary>
        public string Mapfield
        {
            // AddColumn fills this from mapfieldNew; the cached lookups below match settings by
            // this value.
            set { _mapfield = value; }
            get { return _mapfield; }
        }
        /// <summary>
        /// 系统映射表
        /// </summary>
        public string Datatable
        {
            // AddColumn fills this from PubShare.dtable.
            set { _datatable = value; }
            get { return _datatable; }
        }
        /// <summary>
        /// 排序值   
        /// </summary>
        public string OrderNum
        {
            set { _ordernum = value; }
            get { return _ordernum; }
        }
    }

    /// <summary>
    /// 系统服务类
    /// </summary>
    public class ColumnService : BusinessRule
    {
        #region static
        /// <summary>
        /// Fifty slot names, CF01 through CF50, each followed by a comma, so Split(',') yields 51
        /// items with an empty last one. The warning in AddColumn cites the same limit of 50.
        /// </summary>
        public static string mapfieldList = "CF01,CF02,CF03,CF04,CF05,CF06,CF07,CF08,CF09,CF10,CF11,CF12,CF13,CF14,CF15,CF16,CF17,CF18,CF19,CF20,CF21,CF22,CF23,CF24,CF25,CF26,CF27,CF28,CF29,CF30,CF31,CF32,CF33,CF34,CF35,CF36,CF37,CF38,CF39,CF40,CF41,CF42,CF43,CF44,CF45,CF46,CF47,CF48,CF49,CF50,";

        /// <summary>
        /// AddColumn uses this as the slot for the new column and refuses to add when it is empty,
        /// so it has to be set before that call.
        /// </summary>
        public static string mapfieldNew = "";
        #endregion

        #region 得到resource中的mapfield
        /// <summary>
        /// 得到resource中的mapfield
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public string GetMapField(string tid)
        {
            // Reads the cached column table and returns an empty string if the table isn't loaded
            // or nothing matches.
            if (NewService.dtNewColumn != null)
            {
                // tid goes into the filter unquoted, so it has to be a numeric literal: tid 12
                // gives tid=12, and an empty tid makes Select throw on the incomplete expression.
                string filter = "tid=" + tid;
                DataRow[] dataRow = NewService.dtNewColumn.Select(filter);
                if (dataRow != null && dataRow.Length > 0)
                {
                    return dataRow[0]["mapfield"].ToString();
                }
            }
            return "";
        }
        #endregion

        #region 得到资料文字排列样式
        /// <summary>
        /// 得到资料文字排列样式 0 左对齐 1 居中 2 右对齐    107,2右对齐显示居中   106 右对齐显示居左  105 左对齐  108 右对齐 109 左对齐
        /// </summary>
        /// <param name="mapfield"></param>
        /// <returns></returns>
        public string GetAlignMent(string mapfield)
        {
            if (NewService.dtNewColumn != null)
            {
                string filter = "mapfield='" + mapfield + "'";
                DataRow[] dataRow = NewService.dtNewColumn.Select(filter);
                if (dataRow != null && dataRow.Length > 0)
                {
                    // Returns the styleid text of the first matching row; when several rows share
                    // a mapfield, only the first is used.
                    return dataRow[0]["styleid"].ToString();
                }
            }
            return "";
        }
        #endregion

        #region 得到columnvalue
        /// <summary>
        /// 得到columnvalue
        /// </summary>
        /// <param name="mapfield"></param>
        /// <returns></returns>
        public string GetColumnValue(string mapfield)
        {
            if (NewService.dtNewColumn != null)
            {
                string filter = "mapfield='" + mapfield + "'";
                DataRow[] dataRow = NewService.dtNewColumn.Select(filter);
                if (dataRow != null && dataRow.Length > 0)
                {
                    // Same first-match lookup, returning columnvalue instead.
                    return dataRow[0]["columnvalue"].ToString();
                }
            }
            return "";
        }
        #endregion

        #region 得到columnName
        /// <summary>
        /// Cached counterpart of the two-argument overload. It matches on mapfield alone across
        /// every cached row, not per table.
        /// </summary>
        public string GetColumnName(string mapfield)
        {
            if (NewService.dtNewColumn != null)
            {
                string filter = "mapfield='" + mapfield + "'";
                DataRow[] dataRow = NewService.dtNewColumn.Select(filter);
                if (dataRow != null && dataRow.Length > 0)
                {
                    return dataRow[0]["columnname"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// 得到类目名称根据mapfield
        /// </summary>
        /// <param name="mapfield"></param>
        /// <param name="dtable"></param>
        /// <returns></returns>
        public string GetColumnName(string mapfield, string dtable)
        {
            // Queries the server instead of the cache, narrowed to one table. For example, CF03
            // and t give vwhere mapfield='CF03' and datatable='t' inside a double-quoted JSON
            // value. CreateExcel calls this once per exported column.
            this.Function = "KH0302";
            string vwhere = string.Format("mapfield='{0}' and datatable='{1}' ", mapfield, dtable);
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", vwhere) + "}";
            DataTable dataTable = this.SearchList();
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                return dataTable.Rows[0]["columnname"].ToString();
            }
            return "";
        }

        /// <summary>
        /// GetColumnRecord
        /// </summary>
        /// <param name="mapfield"></param>
        /// <param name="dtable"></param>
        /// <returns></returns>
        public DataTable GetColumnRecord(string mapfield, string dtable)
        {
            // Same query as GetColumnName(mapfield, dtable), but it hands back the whole table,
            // which may be null or empty.
            this.Function = "KH0302";
            string vwhere = string.Format("mapfield='{0}' and datatable='{1}' ", mapfield, dtable);
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", vwhere) + "}";
            DataTable dataTable = this.SearchList();
            return dataTable;
        }

        #endregion

        #region    增加类目
        /// <summary>
        /// 增加类目
        /// </summary>
        /// <param name="columnEntity"></param>
        /// <returns></returns>
        public bool AddColumn(ColumnEntity columnEntity)
        {
            // When mapfieldNew is empty, the add is refused with a warning about the 50-title
            // limit and false is returned.
            if (mapfieldNew != null && mapfieldNew.Length > 0)
            {
                this.Function = "KH0301";
                // Owner, removability, default width 100, current table and slot are filled in
                // here, overriding whatever the caller set, before the entity is serialized.
                columnEntity.Memberid = PubShare.Memberid;
                columnEntity.RemoveEnable = "1";
                columnEntity.ColumnWidth = "100";
                columnEntity.Datatable = PubShare.dtable;
                columnEntity.Mapfield = mapfieldNew;
                this.JsonData = this.ObjectToJson(columnEntity);
                // The condition identifies the new setting by member, display name and table.
                this.JsonCondition = "{" + string.Format("'memberid':'{0}','columnName':'{1}','datatable':'{2}'",
                    PubShare.Memberid, columnEntity.ColumnName, columnEntity.Datatable) + "}";
                int iResult = this.ExecuteDatabase();
                return iResult > 0;
            }
            else
            {
                MessageBox.Show("抱歉，本系统仅支持最多50个资料标题，该标题添加失败!", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }
        #endregion

        #region    得到类目集合
        /// <summary>
        /// 得到类目集合
        /// </summary>
        /// <param name="vwhere"></param>
        /// <returns></returns>
        public DataTable GetColumnList(string vwhere)
        {
            this.Function = "KH0302";
            // An empty vwhere falls back to every column of PubShare.dtable; a null one fails on
            // Length.
            if (vwhere.Length <= 0)
            {
                vwhere = "datatable='" + PubShare.dtable + "'";
            }
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", vwhere) + "}";
            DataTable dataTable = this.SearchList();
            return dataTable;
        }
        #endregion

        #region    得到系统类目集合
        /// <summary>
        /// 得到系统类目集合
        /// </summary>
        /// <returns></returns>
        public DataTable GetSystemList(string fromdb)
        {
            this.Function = "KH0307";
            // fromdb is sent under the key viewperm.
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','viewperm':'{1}'", PubShare.Memberid, fromdb) + "}";
            DataTable dataTable = this.SearchList();
            return dataTable;
        }
        #endregion

        #region   更新列 (不管三七二十一 全体修改为用新数据)
        /// <summary>
        /// 更新列 (不管三七二十一 全体修改 columnEntity为新数据)
        /// </summary>
        /// <param name="columnEntity"></param>
        /// <returns></returns>
        public bool UpdateColumnAll(ColumnEntity columnEntity)
        {
            // Overwrites Memberid with the current member, then sends the whole entity under
            // function KH0303, keyed by member and Tid.
            this.Function = "KH0303";
            columnEntity.Memberid = PubShare.Memberid;
            this.JsonData = this.ObjectToJson(columnEntity);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','tid':'{1}'",
                PubShare.Memberid, columnEntity.Tid) + "}";
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }
        #endregion

        #region    按列映射集更改列宽
        /// <summary>
        /// 按列映射集更改列宽
        /// </summary>
        /// <param name="vtable"></param>
        /// <param name="mapfield"></param>
        /// <param name="columnwidth"></param>
        /// <returns></returns>
        public bool UpdateColumn(string vtable, string mapfield, string columnwidth)
        {
            this.Function = "KH0308";
            // The width is sent under the key posts, and the row is picked by table and mapfield,
            // not by Tid.
            this.JsonData = "{" + string.Format("'posts':'{0}'", columnwidth) + "}";
            this.JsonCondition = "{" + string.Format("'vtable':'{0}','mapfield':'{1}'",
                vtable, mapfield) + "}";
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }
        #endregion

        #region    更新列
        /// <summary>
        /// 更新列
        /// </summary>
        /// <param name="columnEntity"></param>
        /// <returns></returns>
        public bool UpdateColumn(ColumnEntity columnEntity)
        {
            // Unlike UpdateColumnAll, this sends the entity with the caller's Memberid and uses
            // function KH0305. The condition still uses PubShare.Memberid and Tid.
            this.Function = "KH0305";
            this.JsonData = this.ObjectToJson(columnEntity);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','tid':'{1}'",
                PubShare.Memberid, columnEntity.Tid) + "}";
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }
        #endregion

        #region    删除列 根据mapfield
        /// <summary>
        /// 删除列 根据mapfield
        /// </summary>
        /// <param name="mapfield"></param>
        /// <returns></returns>
        public bool DelColumn(string mapfield)
        {
            this.Function = "KH0304";
            // Placeholders appear as {2},{0},{1}, so the text reads datatable, memberid, mapfield.
            // For example, member M, slot CF05 and table T give
            // {'datatable':'T','memberid':'M','mapfield':'CF05'}. The same JSON is sent as data.
            this.JsonCondition = "{" + string.Format("'datatable':'{2}','memberid':'{0}','mapfield':'{1}'",
                PubShare.Memberid, mapfield, PubShare.dtable) + "}";
            this.JsonData = this.JsonCondition;
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }
        #endregion

        #region  得到映射集
        /// <summary>
        /// 得到映射集
        /// </summary>
        /// <param name="columnname"></param>
        /// <param name="columnvalue"></param>
        /// <returns></returns>
        public string GetMapfieldName(string columnname, string columnvalue)
        {
            if (NewService.dtNewColumn != null)
            {
                // columnname names the dtNewColumn column to filter on, and single quotes in the
                // value are doubled for Select syntax, so O'Neil becomes 'O''Neil'. An unknown
                // column name makes Select throw outside the try.
                string filter = columnname + "='" + columnvalue.Replace("'", "''") + "'";
                DataRow[] dataRow = NewService.dtNewColumn.Select(filter);
                if (dataRow != null)
                {
                    try
                    {
                        // Select returns an empty array when nothing matches, so dataRow[0] throws
                        // and the catch shows the warning. A match with a blank mapfield returns
                        // null without a message.
                        if (dataRow[0]["mapfield"].ToString() != null && dataRow[0]["mapfield"].ToString().Trim().Length > 0)
                        {
                            return dataRow[0]["mapfield"].ToString();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("抱歉，您导入的Excel字段有误，请核实后再导入!", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// GetMapfield_FromDBName
        /// </summary>
        /// <param name="columnname"></param>
        /// <param name="columnvalue"></param>
        /// <returns></returns>
        public string GetMapfield_FromDBName(string columnname, string columnvalue)
        {
            if (NewService.dtNewColumn != null)
            {
                // Same lookup as GetMapfieldName. DataTableToDB uses it with columnname to map
                // Excel headers; on a miss the user sees this warning and then DataTableToDB's
                // own.
                string filter = columnname + "='" + columnvalue.Replace("'", "''") + "'";

                DataRow[] dataRow = NewService.dtNewColumn.Select(filter);
                if (dataRow != null)
                {
                    try
                    {
                        if (dataRow[0]["mapfield"].ToString() != null && dataRow[0]["mapfield"].ToString().Trim().Length > 0)
                        {
                            return dataRow[0]["mapfield"].ToString();
                        }
                    }
                    catch
                    {
                        MessageBox.Show("抱歉，您导入的Excel字段有误，请核实后再导入!", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return null;
        }
        #endregion

        #region    单项资料用系统类目填充或清空所有资料
        /// <summary>
        /// 单项资料用系统类目填充或清空所有资料
        /// </summary>
        /// <param name="sdatatable">单项</param>
        /// <returns></returns>
        public bool ApplySysDefineColumn(string sdatatable)
        {
            this.Function = "KH0310";
            // Sends the same JSON as data and condition, scoped by sdatatable and the current
            // member.
            this.JsonCondition = "{" + string.Format("'datatable':'{0}','memberid':'{1}'",
                sdatatable, PubShare.Memberid) + "}";
            this.JsonData = this.JsonCondition;
            int iResult = this.ExecuteDatabase();
            return iResult > 0;
        }
        #endregion

        #region    通过styleValue资料样式
        /// <summary>
        /// 通过styleValue资料样式
        /// </summary>
        /// <param name="columnText"></param>
        /// <returns></returns>
        public string GetStyleValue(string columnText, out int iLength)
        {
            // Unknown text gives normaltext and 125. Only 长条文本框 and 多选下拉框 (384) and 多行文本框 (800)
            // change the length, so 日期选择框 gives dateinput with 125.
            string styleValue = "normaltext";
            iLength = 125;
            switch (columnText)
            {
                case "通用文本框":
                    {
                        styleValue = "normaltext";
                        break;
                    }
                case "长条文本框":
                    {
                        styleValue = "longtext";
                        iLength = 384;
                        break;
                    }
                case "多行文本框":
                    {
                        styleValue = "mutiltext";
                        iLength = 800;
                        break;
                    }
                case "单选下拉框":
                    {
                        styleValue = "oneselect";
                        break;
                    }
                case "多选下拉框":
                    {
                        styleValue = "mutilselect";
                        iLength = 384;
                        break;
                    }
                case "长多选下拉框":
                    {
                        styleValue = "longmutilselect";
                        break;
                    }
                case "日期选择框":
                    {
                        styleValue = "dateinput";
                        break;
                    }
            }

            return styleValue;
        }
        #endregion
    }    

    /// <summary>
    /// 帮助中心服务
    /// </summary>
    public class HelpService
    {
        /// <summary>
        /// 帮助中心
        /// </summary>
        public static void GetHelpService(string topic)
        {
            // topic is set on the static field before the form is built, so the new form can read
            // it. Show is modeless, so the call returns at once and each call opens another
            // window.
            Com.TELMEBEX.Forms.Help.FormHelp.topic = topic;
            Com.TELMEBEX.Forms.Help.FormHelp frmHelp = new Com.TELMEBEX.Forms.Help.FormHelp();
            frmHelp.Show();
        }
    }
}
