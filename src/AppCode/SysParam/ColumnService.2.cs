/*
 * Manages the column-property records that define each table's fields, through ColumnDAO, and
 * keeps two static strings that later calls read and rewrite. mapfieldList holds index^name pairs
 * separated by commas, and mapfieldNew gathers the names touched by column work; GetAlignMent and
 * AddColumn both rebuild mapfieldList from the tbfrom headCaption fields and mapfieldNew. The
 * update methods build SQL SET strings with single quotes doubled, and ApplySysDefineColumn copies
 * a table's system column set when none exists yet.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;
using Com.Server.AppCode.Login;

using Com.TELMEBEX.Forms.Common;
using Com.TELMEBEX.Forms.SysParamManage;
using Com.TELMEBEX.AppCode.NewSys;
using System.Windows.Forms;
using Com.Server.AppCode.Xml.ReportXml;


namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 栏位属性Service [对应表:NewsTable]
    /// </summary>
    public class ColumnService : BusinessRule
    {
        /// <summary>
        /// Default list of index^name pairs, e.g. "4^Sex" pairs 4 with Sex; GetAlignMent and
        /// AddColumn replace it with the DAO result, and GetColumnValue may append ",38^Tname".
        /// </summary>
        public static string mapfieldList = "1^Flag,2^Sales,3^ContactName,4^Sex,5^Mobile,6^Telephone,7^ShopName,8^City,9^Remark,10^CreateTime,16^Letter,29^Area,30^Department,31^Country,32^Birthday,33^Province,34^StreetNo,36^ClientType,38^Tname";
        /// <summary>
        /// Grows with each GetAlignMent and AddColumn call and is not cleared here, so it carries
        /// names from earlier calls.
        /// </summary>
        public static string mapfieldNew = "";

        public string GetMapField(string tid)
        {
            return new ColumnDAO().GetMapField(tid);
        }

        public string GetAlignMent(string mapfield)
        {
            // strCol ends with a comma after IsNew and is passed to the DAO in that form.
            string[] mapFieldArr = mapfield.Split(new char[] { ',' });

            //往实体里加栏位属性
            string strCol = @"MapField,"+
                            @"ColumnName,"+
                            @"ColumnValue,"+
                            @"IsNew,";

            // Each name is bracketed and appended: with mapfieldNew empty and mapfield "A,B" the
            // result is "[A],[B]", and a second call adds more on the end.
            for (int i = 0; i < mapFieldArr.Length; i++)
            {
                if (ColumnService.mapfieldNew == "")
                    ColumnService.mapfieldNew = @"[" + mapFieldArr[i] + "]";
                else
                    ColumnService.mapfieldNew = ColumnService.mapfieldNew + "," + @"[" + mapFieldArr[i] + "]";
            }

            ElementFormInfo efi = new ElementFormInfo();
            // The headCaption fields of tbfrom are joined with commas into cond, e.g. Cust and
            // Sales give "Cust,Sales"; an empty list leaves cond empty.
            List<string> listMapfield = efi.GetMapField("tbfrom", "headCaption");
            string cond = "";
            foreach (string listvalue in listMapfield)
            {
                if (cond == "") cond += listvalue;
                else cond += "," + listvalue;
            }

            // mapfieldList is overwritten before the alignment is read, while the return value
            // comes only from GetAlignMent.
            ColumnService.mapfieldList = new ColumnDAO().GetColumnValue(cond, ColumnService.mapfieldNew);

            return new ColumnDAO().GetAlignMent(mapfield, strCol);
        }

        public string GetColumnValue(string mapfield)
        {
            SettingList settingList = new SettingList();
            // When the field's IsHide is "0" and Tname's IsHide is "1", ",38^Tname" is appended
            // unless the list holds it already, and mapfieldNew is replaced by mapfield.
            if (settingList.list("MapField", mapfield, "IsHide", "RadioColumn1", "tbFrom").Value.ToString() == "0")
            {
                if (settingList.list("MapField", "Tname", "IsHide", "RadioColumn1", "tbFrom").Value.ToString() == "1")
                {
                    // Wrapping both sides in commas matches whole entries only, so an entry such
                    // as "138^Tname" does not count as present.
                    if (("," + ColumnService.mapfieldList + ",").IndexOf(",38^Tname,") < 0)
                        ColumnService.mapfieldList += ",38^Tname";
                    ColumnService.mapfieldNew = mapfield;
                }
            }
            
            // The return value comes from the DAO whether or not the static lists were changed
            // above.
            return new ColumnDAO().GetColumnValue(mapfield);            
        }

        public string GetColumnName(string mapfield)
        {
            return new ColumnDAO().GetColumnName(mapfield);            
        }

        public string GetColumnName(string mapfield, string dtable)
        {
            return new ColumnDAO().GetColumnName(mapfield, dtable);
        }

        public DataTable GetColumnRecord(string mapfield, string dtable)
        {
            return new ColumnDAO().GetColumnRecord(mapfield, dtable);
        }

        #region 增加栏位属性
        /// <summary>
        /// 增加栏位属性
        /// </summary>
        public bool AddColumn(ColumnEntity columnEntity)
        {
            int vlen;            

            //往实体里加栏位属性
            string strCol = @"MapField," +
                            @"TableName," +
                            @"ColumnName," +
                            @"ColumnValue," +
                            @"ColumnIndex," +                          
                            @"ColumnType," +
                            @"DefaultValue," +                           
                            @"IsNew," +
                            @"IsOnly," +
                            @"IsUse," +
                            @"IsCanInput," +
                            @"IsCheck," +
                            @"IsExplorer," +
                            @"IsSearch," +
                            @"RadioColumn1," +
                            @"StartRoleGroup," +
                            @"StartRoleUser," +
                            @"RadioSave," +
                            @"Alignment," +
                            @"ColIndex," +
                            @"Remark," +
                            @"wordMaxLength," +
                            @"wordMinLength," +
                            @"minValue," +
                            @"maxValue," +
                            @"Dependent," +
                            @"notifier," +  
                            @"CreateMan," +
                            @"CreateTime," +                           
                            @"IsHide";            

            string[] arrFields;
            // The field order here fixes the index of each value below: the 30 names map to
            // arrValues[0] through arrValues[29].
            arrFields = strCol.Split(',');
            vlen = arrFields.Length;

            // The new MapField is put at the front without brackets, unlike the bracketed names
            // GetAlignMent appends.
            if (ColumnService.mapfieldNew == "")
                ColumnService.mapfieldNew = columnEntity.MapField;
            else
                ColumnService.mapfieldNew = columnEntity.MapField + "," + ColumnService.mapfieldNew;

            string[] arrValues;
            arrValues = new string[vlen];

            ElementFormInfo efi = new ElementFormInfo();
            List<string> listMapfield = efi.GetMapField("tbfrom", "headCaption");
            string cond = "";
            foreach (string listvalue in listMapfield)
            {
                if (cond == "") cond += listvalue;
                else cond += "," + listvalue;
            }
            // As in GetAlignMent, mapfieldList is rebuilt from the headCaption fields and the
            // updated mapfieldNew.
            ColumnService.mapfieldList = new ColumnDAO().GetColumnValue(cond, ColumnService.mapfieldNew);

            //获得栏位记录
            DataTable dtColumn = GetColumnRecord(columnEntity.MapField, columnEntity.TableName);

            for (int j = 0; j < arrFields.Length; j++)
            {
                arrValues[0] = columnEntity.MapField;
                arrValues[1] = columnEntity.TableName;
                arrValues[2] = columnEntity.ColumnName;
                arrValues[3] = columnEntity.ColumnValue;
                arrValues[4] = columnEntity.ColumnIndex;               
                arrValues[5] = columnEntity.ColumnType;
                arrValues[6] = columnEntity.DefaultValue;
               
                // IsNew and IsOnly are copied from the stored record, not from the entity;
                // GetColumnRecord must return at least one row for this MapField and TableName, or
                // Rows[0] throws.
                arrValues[7] = dtColumn.Rows[0]["IsNew"].ToString();
                arrValues[8] = dtColumn.Rows[0]["IsOnly"].ToString();
                arrValues[9] = columnEntity.IsUse;
                arrValues[10] = columnEntity.IsCanInput;
                arrValues[11] = columnEntity.IsCheck;
                arrValues[12] = columnEntity.IsExplorer;
                arrValues[13] = columnEntity.IsSearch;
                arrValues[14] = columnEntity.RadioColumn1;
                arrValues[15] = columnEntity.StartRoleGroup;
                arrValues[16] = columnEntity.StartRoleUser;
                arrValues[17] = columnEntity.RadioSave;
                arrValues[18] = columnEntity.Alignment;
                arrValues[19] = columnEntity.ColIndex;
                arrValues[20] = columnEntity.Remark;
                arrValues[21] = columnEntity.wordMaxLength;
                arrValues[22] = columnEntity.wordMinLength;
                arrValues[23] = columnEntity.minValue;
                arrValues[24] = columnEntity.maxValue;
                arrValues[25] = columnEntity.Dependent;
                arrValues[26] = columnEntity.notifier; 
                // CreateMan and CreateTime come from the current user and the local clock, in the
                // culture's default date format.
                arrValues[27] = UserInfo.currUser;
                arrValues[28] = System.DateTime.Now.ToString();                
                arrValues[29] = columnEntity.IsHide;
            }

            // Names and values go to the DAO as parallel arrays, so their positions must stay in
            // step.
            return new ColumnDAO().AddColumn(arrFields, arrValues, columnEntity.TableName);
        }
        #endregion

        public DataTable GetColumnList(string vwhere)
        {
            string vtable;

            // The table is fixed to tbCustomer; only the caller's vwhere varies.
            vtable = "tbCustomer";

            //增加栏位属性
            string strCol = @"MapField,
TableName,
ColumnName,
ColumnValue,
ColumnIndex,
ColumnType,
IsNew,IsOnly,IsUse,IsCanInput,IsCheck,IsExplorer,IsSearch,RadioColumn1,StartRoleGroup,StartRoleUser,RadioSave,
Alignment,
ColIndex,
Remark,
CreateMan,CreateTime";
            // strCol is a verbatim string, so its line breaks are part of the column list handed
            // to the DAO.
            return new ColumnDAO().GetColumnList(vtable, strCol, vwhere);
        }

        public DataTable GetSystemList(string fromdb)
        {
            string strCol = @"MapField,ColumnName,ColumnValue,Remark,IsUse,IsCanInput,IsCheck,IsExplorer,IsSearch";
            return new ColumnDAO().GetSystemList(fromdb,strCol);
        }

        #region 更新所有一个栏位属性的内容
        /// <summary>
        /// 更新所有一个栏位属性的内容 
        /// </summary>
        public bool UpdateColumnAll(ColumnEntity columnEntity)
        {
            string vdata = "";
            // ColumnName is written only when it is not the empty string; a null ColumnName passes
            // this test and is stored as ''. Every other field is always written, with null saved
            // as ''.
            if (columnEntity.ColumnName != "")
            {
                vdata = @"ColumnName='" + (columnEntity.ColumnName ?? "").Replace("'", "''") + "',";                
            }
            
            vdata = vdata + @"DefaultValue='" + (columnEntity.DefaultValue ?? "").Replace("'", "''") + "',";            
            vdata = vdata + @"ColumnIndex='" + (columnEntity.ColumnIndex ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"ColIndex='" + (columnEntity.ColIndex ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"IsExplorer='" + (columnEntity.IsExplorer ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"IsUse='" + (columnEntity.IsUse ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"IsCanInput='" + (columnEntity.IsCanInput ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"IsCheck='" + (columnEntity.IsCheck ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"IsSearch='" + (columnEntity.IsSearch ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"RadioColumn1='" + (columnEntity.RadioColumn1 ?? "").Replace("'", "''") + "',";            
            vdata = vdata + @"StartRoleGroup='" + (columnEntity.StartRoleGroup ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"StartRoleUser='" + (columnEntity.StartRoleUser ?? "").Replace("'", "''") + "',";            
            vdata = vdata + @"RadioSave='" + (columnEntity.RadioSave ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"Alignment='" + (columnEntity.Alignment ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"Remark='" + (columnEntity.Remark ?? "").Replace("'", "''") + "',";            
            vdata = vdata + @"OnlyMessage='" + (columnEntity.OnlyMessage ?? "").Replace("'", "''") + "',";           
            vdata = vdata + @"wordMaxLength='" + (columnEntity.wordMaxLength ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"wordMinLength='" + (columnEntity.wordMinLength ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"minValue='" + (columnEntity.minValue ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"notifier='" + (columnEntity.notifier ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"maxValue='" + (columnEntity.maxValue ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"Dependent='" + (columnEntity.Dependent ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"IsHide='" + (columnEntity.IsHide ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"UpdateMan='" + (UserInfo.currUser ?? "").Replace("'", "''") + "',";
            // UpdateTime is the local time in the culture's default format, and this last
            // assignment has no trailing comma.
            vdata = vdata + @"UpdateTime='" + System.DateTime.Now.ToString() + "'";          

            // Rows are chosen by MapField and TableName together.
            return new ColumnDAO().UpdateColumn(vdata, columnEntity.MapField, columnEntity.TableName);
        }
        #endregion

        #region 更新一个栏位属性的内容
        /// <summary>
        /// 更新一个栏位属性的内容 
        /// </summary>
        public bool UpdateColumn(ColumnEntity columnEntity)
        {
            string vdata = "";
            // Only the two ordering fields change, and every other property stays as stored.
            vdata = @"ColumnIndex='" + (columnEntity.ColumnIndex ?? "").Replace("'", "''") + "',";
            vdata = vdata + @"ColIndex='" + (columnEntity.ColIndex ?? "").Replace("'", "''") + "'";
           

            return new ColumnDAO().UpdateColumn(vdata, columnEntity.MapField, columnEntity.TableName);
        }
        #endregion

        #region 删除栏位属性名称
        /// <summary>
        /// 删除栏位属性名称
        /// </summary>
        public bool DelColumn(string mapfield)
        {
            // Every comma-separated name is deleted under NewService.Tid; false if any delete fails.
            string[] mapFields = mapfield.Split(new char[] { ',' });
            bool result = true;
            foreach(string value in mapFields)
            {
                if (!new ColumnDAO().DelColumn(value, NewService.Tid)) result = false;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 得到mapfieldName (根据用户的登陆用户名，查找当前用户,获取当前我方联系人/客户联系人英文)
        /// </summary>
        /// <returns>mapfieldName</returns>
        public string GetMapfieldName(string columnname,string columnvalue)
        {
            return new ColumnDAO().GetMapfieldName(columnname, columnvalue);
        }
        /// <summary>
        /// 得到mapfield根据DbName
        /// </summary>
        public string GetMapfield_FromDBName(string columnname, string columnvalue)
        {
            return new ColumnDAO().GetMapfield_FromDBName(columnname, columnvalue);
        }

        /// <summary>
        /// 通过企业版的数据库结构自己的栏位结构
        /// </summary>
        public bool ApplySysDefineColumn(string sdatatable)
        {
           // The name tested is "T0_" + table + "Column", e.g. tbCustomer gives
           // T0_tbCustomerColumn; a count of 0 means no system column set exists yet.
           if (new NewDAO().CountBYSysDefineColumn("T0_" + sdatatable + "Column") == 0)
           {
               // A CopySysT0 result of 0 counts as a failed copy and gives false; when the set
               // already exists nothing is copied and the result is true.
               if (new NewDAO().CopySysT0(sdatatable) == 0)
               {
                   return false;
               }
           }
            
           return true;
        }
    }
}
