/*
 * Serves the configurable record screens: it reads field definitions and record data through
 * NewDAO and builds WinForms input and query controls from them. Static fields such as mainkey,
 * condition, Tid and dtNewColumn hold state shared across the application, so a value set by one
 * form is seen by every instance. The display methods first fetch the field list, return -1 when
 * it is empty, then add a layout control to the panel and bind it with a column count of
 * GetLength() + 1. Combo boxes are filled from NEWNAME rows grouped by the combo's Name, followed
 * by an extra Button item.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;
using Com.Server.AppCode.Xml.ReportXml;

using Com.TELMEBEX.Forms;
using Com.TELMEBEX.Forms.Controls;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.AutoAlert;
using Com.TELMEBEX.AppCode.Sms;

namespace Com.TELMEBEX.AppCode.NewSys
{
    /// <summary>
    /// New操作类 [对应表:NEWTABLEName]
    /// </summary>
    public class NewService : BusinessRule
    {
        public static string mainkey = "";
        public static string mainName = "";
        public static string seeid = "";
        public static string condition = "";
        public static int pagesize = 18;
        public static int pageflag = 1;
        public static string DataSys = "";
        /// <summary>
        /// Shared Tid value, which DataExplorerService.BeginImporter puts in front of its condition
        /// and ColumnService.DelColumn passes with each delete.
        /// </summary>
        public static string Tid = "7";
        public static DataTable dtNewColumn = null;
        static int icol = 2;

        public string GetNewName(string dtable)
        {
            return new NewDAO().GetNewName(dtable);
        }

        /// <summary>
        /// 获得用户自定义类别
        /// </summary>
        public DataTable GetNewNameList(string paramgroup, string paramvalue)
        {
            return new NewDAO().GetNewNameList(paramgroup, paramvalue);
        }

        /// <summary>
        /// 获得源表名称列表（模糊）
        /// </summary>
        public DataTable GetTabNameList(string mainFrom_table)
        {
            return new NewDAO().GetTabNameList(mainFrom_table);
        }

        /// <summary>
        /// 获得模块组的源表名称列表（精确）
        /// </summary>
        public DataTable GetMainTabNameList(string maintab_tables)
        {
            return new NewDAO().GetMainTabNameList(maintab_tables);
        }

        /// <summary>
        /// 保存那些字段需要隐藏操作
        /// </summary>
        public bool SaveData_NewEntity(List<ColumnEntity> listNew, string vtable, string remark, string act)
        {
            // Every column of the table is first marked IsUse '0', so the saves that follow start
            // from all columns marked unused.
            new NewDAO().UpdateIsUse_New("0", vtable);

            bool isOK = true;
            for (int i = 0; i < listNew.Count; i++)
            {
                ColumnEntity ceEntity = new ColumnEntity();
                ceEntity = listNew[i];

                // Each entity is tagged with vtable before saving, whatever table name it held
                // before.
                ceEntity.TableName = vtable;
                // A failed column save makes the method return false; the other columns are still saved.
                isOK = new NewDAO().SaveData_NewEntity(ceEntity, remark, act) && isOK;
            }

            // Runs after the loop whatever isOK holds, and its own result does not affect the
            // return value.
            new ColumnService().ApplySysDefineColumn(vtable);


            return isOK;
        }

        /// <summary>
        /// 获得全部字段名称
        /// </summary>
        public string GetAllFields()
        {
            return new NewDAO().GetAllFields();
        }

        /// <summary>
        /// 获得全部字段名称（Model）
        /// </summary>
        public string GetAllFields_Model()
        {
            return new NewDAO().GetAllFields_Model();
        }

        /// <summary>
        /// 获得全部字段
        /// </summary>
        public string GetAllFields(string cond, out DataTable dtColumn)
        {
            return new NewDAO().GetAllFields(cond, out dtColumn);
        }

        #region 获取 新建 实体数据

        public DataTable GetList(string vdata, string cond)
        {
            // The short overload reads the table from UserInfo.currTab, so it depends on which
            // screen set that value last.
            string maintab = UserInfo.currTab;   //当前新建对应的主表

            return GetList(maintab, vdata, cond);
        }

        public DataTable GetList(string vtable, string vdata, string cond)
        {
            // 0 + cond is string concatenation, so the DAO receives cond with "0" in front of it.
            return new NewDAO().GetList(vtable, vdata, 0 + cond);
        }

        #endregion

        #region 新建一个客户信息

        /// <summary>
        /// 新建一个客户信息
        /// </summary>
        private bool AddInfo(NewEntity newEntity)
        {
            NewDAO newDao = new NewDAO();
            // On success the new row's key, taken from RowData at NewDAO._IdIndex, is kept in
            // UserInfo._lastMainKeyValue; on failure that value is left as it was.
            if (newDao.AddInfo(newEntity))
            {
                UserInfo._lastMainKeyValue = newEntity.RowData[NewDAO._IdIndex]; 
                return true;
            }
            return false;
        }

        #endregion

        #region 新建一个客户的副表

        /// <summary>
        /// 新建一个客户的副表
        /// </summary>
        private bool AddConInfo(NewEntity newEntity)
        {
            return new NewDAO().AddConInfo(newEntity);
        }

        #endregion

        #region 保存修改

        /// <summary>
        /// 保存修改
        /// </summary>
        private bool UpdateInfo(NewEntity newEntity)
        {
            return new NewDAO().ModifyInfo(newEntity);
        }

        #endregion

        #region 保存副表修改

        /// <summary>
        /// 保存副表修改
        /// </summary>
        private bool UpdateConInfo(NewEntity newEntity)
        {
            return new NewDAO().ModifyConInfo(newEntity);
        }

        /// <summary>
        /// 保存副表修改
        /// </summary>
        private bool UpdateInfo(NewEntity newEntity, string cond)
        {
            return new NewDAO().UpdateInfo(newEntity, cond);
        }

        #endregion

        #region 删除

        /// <summary>
        /// 删除
        /// </summary>
        public bool DeleteInfo(string cond, string dtable)
        {
            return new NewDAO().DeleteInfo(cond, dtable);
        }

        #endregion

        #region 在界面的Panel上显示控件

        /// <summary>
        /// 在界面的Panel上显示控件
        /// </summary>
        public int ShowExplorerControl(Panel frmPanel)
        {
            //首先从数据中查询出显示的栏位的名称、类型、以及数据来源
            NewDAO newDAO = new NewDAO();

            DataTable dt = newDAO.GetExplorerField();

            // -1 tells the caller no explorer fields are defined, and nothing has been added to
            // the panel.
            if (dt == null || dt.Rows.Count == 0)
                return -1;

            frmPanel.BackColor = Color.LightCyan;   //设置背景色

            //构成Frame中的标题和字段Panel
            QueryFrameWork queryFW = new QueryFrameWork();
            queryFW.Dock = DockStyle.Fill;
            frmPanel.Controls.Add(queryFW);

            //根据栏位的类型对显示进行控件之后，增加关联对象的Panel
            int colnum = queryFW.GetLength() + 1;
            // colnum is one more than the frame's GetLength() value; for example, a length of 4
            // binds with 5 columns.
            queryFW.BindControl(dt, colnum);

            return 1;

        }

        #endregion

        #region 在界面上显示控件

        /// <summary>
        /// 在界面上显示控件
        /// </summary>
        public int ShowNewDetail(Panel panelTitle, Panel panelValue, System.Data.DataTable initData, bool titleEnable, ToolTip toolTip)
        {
            //构成Frame中的标题和字段Panel
            PanelInputControl panelInput = new PanelInputControl();
            // The PanelInputControl is not added to any panel here; panelTitle and panelValue are
            // handed to its BindControl, and the method returns 1 in every case.
            panelInput.Dock = DockStyle.Fill;

            //根据栏位的类型对显示进行控件之后，增加关联对象的Panel
            int colnum = panelInput.GetLength() + 1;
            panelInput.BindControl(panelTitle, panelValue, initData, titleEnable, colnum, toolTip);

            return 1;
        }
        #endregion

        #region 在指定位置界面上显示控件

        /// <summary>
        /// 在指定位置界面上显示控件
        /// </summary>
        public int BindControl(GroupBox frmGroupBox, System.Data.DataTable initData, int colnum, EventHandler eventHandler)
        {
            GroupBoxPanel panelInput = new GroupBoxPanel();
            panelInput.Dock = DockStyle.Fill;
            // No field query is made here; the field rows come only from initData, together with
            // the caller's column count and event handler.
            panelInput.BindControl(frmGroupBox, initData, colnum, eventHandler);

            return 1;
        }
        #endregion

        #region 在查询窗体上显示控件

        /// <summary>
        /// 在查询窗体上显示控件
        /// </summary>
        public int BindSearchControl(Panel frmPanel)
        {
            //首先从数据中查询出显示的栏位的名称、类型、以及数据来源
            NewDAO newDAO = new NewDAO();

            DataTable dt = newDAO.GetSearchField();

            // Same -1 result as ShowExplorerControl, based on the search field list.
            if (dt == null || dt.Rows.Count == 0)
                return -1;

            frmPanel.BackColor = Color.LightCyan;

            //构成Frame中的标题和字段Panel
            PanelInputControl queryFW = new PanelInputControl();
            queryFW.Dock = DockStyle.Fill;
            frmPanel.Controls.Add(queryFW);

            //根据栏位的类型对显示进行控件之后，增加关联对象的Panel
            int colnum = queryFW.GetLength() + 1;
            queryFW.BindSearchControl(dt, colnum);

            return 1;
        }
        #endregion

        #region ComboBox的点击事件
        /// <summary>
        /// ComboBox的点击事件
        /// </summary>
        public void ComboBoxClick(ComboBox cmb)
        {
            // Tags "1" and "2" both reload the items from NEWNAME, and any other tag leaves the
            // list unchanged; Tag must be non-null or ToString throws.
            if (cmb.Tag.ToString() == "1")
            {
                BindNewSys(cmb, false);
            }

            if (cmb.Tag.ToString() == "2")
            {
                BindNewSys(cmb, false);
            }

            return;
        }
        #endregion

        #region 加载ComboBox值
        /// <summary>
        /// 构造种类ComboBox.
        /// </summary>
        /// <param name="cmb">ComboBox.</param>
        private void BindNewSys(ComboBox cmb, bool isfromTab)
        {
            // The combo's Name doubles as the ParamGroup key; for example, a combo named Flag
            // lists NEWNAME rows whose ParamGroup is 'Flag'.
            string mapfield = cmb.Name;

            string sql = "";
            if (mapfield != null)
            {
                if (isfromTab == true) //分离 - 发送的话，需要用来源表 的 列来 绑定选项值，目前区分 客户和 - 
                {
                }
                else
                {
                    // On the tbFrom table the row with tid '1' is left out; single quotes in the
                    // name are doubled so they stay inside the literal.
                    if (UserInfo.currTab == "tbFrom")
                        sql = "Select ParamName,Tid From NEWNAME where ParamGroup='" + mapfield.Replace("'", "''") + "' and tid<>'1'";
                    else
                        sql = "Select ParamName,Tid From NEWNAME where ParamGroup='" + mapfield.Replace("'", "''") + "'";
                }
            }

            // Items are cleared before the query, so an empty result still leaves only the Button
            // item added below.
            cmb.Items.Clear();
            DataTable dt = DbHelperOleDb.GetDataTable(sql);

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Only the first column, ParamName, becomes an item; its Tid is not kept with
                    // it.
                    cmb.Items.Add(dr[0]);
                }
            }

            // The Button's Tag records the index it will occupy: with three names loaded it is
            // added at index 3 and carries Tag 3.
            int cmbIndex = cmb.Items.Count; //在最后一个Item增加数量不得已处理
            Button btnLabel = new Button();
            btnLabel.Text = "0";
            btnLabel.ForeColor = Color.LightBlue;

            btnLabel.Size = new System.Drawing.Size(88, 20);

            btnLabel.Tag = cmbIndex;
            cmb.Items.Add(btnLabel);  //在最后一个Item增加数量不得已处理

            // Count is at least one once the Button is in; a Flag combo with blank text gets its
            // first item selected, which is the first name, or the Button when no names were
            // found.
            if (cmb.Items.Count > 0 && cmb.Name == "Flag" && string.IsNullOrWhiteSpace(cmb.Text))
            {
                cmb.SelectedIndex = 0;
            }
        }
        #endregion

        #region 获得默认值

        /// <summary>
        /// 获得默认值
        /// </summary>
        string GetDefaultValue(DataTable initData, string mField)
        {
            // DataTable.Select keeps rows whose MapField equals mField; the first match's
            // DefaultValue is returned trimmed, and no match gives an empty string.
            DataRow[] rows = initData.Select("MapField='" + mField + "'");
            if (rows.Length > 0)
            {
                return rows[0]["DefaultValue"].ToString().Trim();
            }
            return "";
        }

        #endregion
    }
}
