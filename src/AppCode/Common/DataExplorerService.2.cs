using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GemBox.ExcelLite;
using System.Data.OleDb;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;
using Com.Server.AppCode.Login;

using Com.TELMEBEX.Forms.Common;
using Com.TELMEBEX.Forms.Controls;
using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.Forms.SysParamManage;


namespace Com.TELMEBEX.AppCode.Common
{
    /// <summary>
    /// 数据浏览 Service 数据数据库导出、备份、恢复::DataBackup
    /// </summary>
    public class DataExplorerService : BusinessRule
    { 
       
        #region 在界面的Panel上显示控件

        /// <summary>
        /// 在界面的Panel上显示控件
        /// </summary>
        public int ShowExplorerControl(string tbname, Panel frmPanel)
        {
            string cond = "IsExplorer='1'";

            if (tbname == "tbCustomer")
            {
                cond += " and IsUse='1'";
            }

            //首先从数据中查询出显示的栏位的名称、类型、以及数据来源
            DataTable dt = new NewDAO().GetExplorerField(cond);   //列表属性里的列记录

            if (dt == null || dt.Rows.Count == 0)
                return -1;

            frmPanel.BackColor = System.Drawing.Color.LightCyan;   //设置背景色得到隔行换色效果

            //构成Frame中的标题和字段Panel
            QueryFrameWork queryFW = new QueryFrameWork(tbname, dt);
            queryFW.SelectFields = DataSysService.SelectFields;
            queryFW.Dock = DockStyle.Fill;
            frmPanel.Controls.Add(queryFW);

            //根据栏位的类型对显示进行控件之后，增加关联对象的Panel
            int colnum = queryFW.GetLength() + 1;
            queryFW.BindControl(dt, colnum);

            return 1;
        }

        #endregion

        public void BeginImporter(Panel frmPanel,string sFileName, string tbname, string selectField, string condition)
        {
            DataTable dt = new NewDAO().GetList(selectField, NewService.Tid + condition);   //列表属性里的列记录
            DataPlan dp = new DataPlan(frmPanel, tbname);
            dp.SelectFields = DataSysService.SelectFields;
            dp.Import(dt, sFileName);
        }

        //并连接 Execl
        private void ImportToExcel(DataTable dt, string sFileName, string tbname)
        {           
            string[] selFields = DataSysService.SelectFields.Split(',');
            int colCount = Convert.ToInt32(selFields.Length);

            if (sFileName.Length == 0) { MessageBoxEx.Show("Excel导出EXCEL文件名不能为空"); return; }
            if (dt == null) { MessageBoxEx.Show("Excel导出没有得到数据"); return; }

            string sTmpName = PubConstant.strLocalPath + @"Resources\Import\" + tbname + ".xls";
            PubFunction publicFunction = new PubFunction();
            publicFunction.CopyFile(sTmpName, sFileName);

            //将需要屏蔽(基础库附带(base),权限控制(graned))的字段选出来
            ColumnService clService = new ColumnService();
            List<string> sNotShowFileList = clService.GetNotShowFields(tbname, "base");
           sNotShowFileList.AddRange(clService.GetNotShowFields(tbname, "graned"));

            foreach (string NotShowFile in sNotShowFileList)
            {
                for (int i = 0; i < colCount; i++)
                {
                    if (NotShowFile == selFields[i].ToString())
                    {
                        if (i < sNotShowFileList.Count) colCount = colCount - 1;
                        break;
                    }
                }
            }

            OleDbConnection myOleDbConnection;
            OleDbCommand myOleDbCommand;
            string strCon = "Provider = Microsoft.Jet.OLEDB.4.0 ; " + "Data Source = " + sFileName;
            strCon += ";Extended Properties=Excel 8.0;";

            myOleDbConnection = new OleDbConnection();
            myOleDbCommand = new OleDbCommand();            
            myOleDbConnection.ConnectionString = strCon;
            myOleDbConnection.Open();
            myOleDbCommand.Connection = myOleDbConnection;

            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string vdata = "";
                    for (int j = 0; j < colCount; j++)
                    {
                        string value = dr[j].ToString();
                        vdata += value + "^";
                    }

                    string ssexs = SearchService.list("excelsex");
                    string ssmarriages = SearchService.list("excelmarriage");
                    //传给InsertDataToAccess函数的values参数，它是解析过的字符串
                    vdata = vdata.Substring(0, vdata.Length-1);
                    //为了解决存入Excel中性别婚况等信息变为数字的问题
                    vdata = vdata.Replace("\"", ""); 
                    vdata = vdata.Replace("0\"", ""); 
                    vdata = string.Join("^", Array.ConvertAll(vdata.Split('^'), v => v == "1" ? ssexs : v)); 
                    vdata = vdata.Replace("\r", ""); 
                    vdata = vdata.Replace("\n", ""); 
                    vdata = vdata.Replace("\r\n", ""); 
                    vdata = string.Join("^", Array.ConvertAll(vdata.Split('^'), v => v == "2" ? ssmarriages : v));
                    this.InsertDataToAccess(vdata);

                }
            }
            finally
            {
                myOleDbConnection.Close();
            }
        }

        //向Access数据库中插入数据
        private void InsertDataToAccess(string values)
        {
            OleDbConnection myOleDbConnection;
            OleDbCommand myOleDbCommand;
            string strCon = "Provider = Microsoft.Jet.OLEDB.4.0 ; " + "Data Source = " + DataSysService.importFileName;
            strCon += ";Extended Properties=Excel 8.0;";

            myOleDbConnection = new OleDbConnection();
            myOleDbCommand = new OleDbCommand();            
            myOleDbConnection.ConnectionString = strCon;
            myOleDbConnection.Open();
            myOleDbCommand.Connection = myOleDbConnection;

            try
            {
                //拼接Insert字符串
                string vfileds = "";
                vfileds = DataSysService.SelectFields;
                string[] arrRadioAllfileds = vfileds.Split(new char[] { ',' });

                //将需要屏蔽的字段选出来
                ColumnService clService = new ColumnService();
                List<string> sNotShowFileList = clService.GetNotShowFields(UserInfo.currTab, "graned");
                sNotShowFileList.AddRange(clService.GetNotShowFields(UserInfo.currTab, "base"));

                //根据外部Excel文件的列与表格中列的对照，以得到实际对应的数据库字段名称
                ExcelDataHelper excelDataHelper = new ExcelDataHelper();
                string[] sSelectFieldArr = excelDataHelper.GetSelectFieldArr(DataSysService.importFileName);

                //将对照数据库字段名称数组中的不存在的字段清除掉
                List<string> lString = new List<string>();
                foreach (string field in arrRadioAllfileds)
                {
                    if (!lString.Contains(field))               
                        lString.Add(field);               
                }

                bool removed = false;            
                string strColumn = "";            

                int vlen = sSelectFieldArr.Length;
                string[] arrvalues = values.Split(new char[] { '^' });

                for (int i = 0; i < vlen; i++)
                {
                    for (int k = 0; k < lString.Count; k++)
                    {
                        if (lString != null && arrRadioAllfileds[k] == null)
                        {
                            myOleDbConnection.Close();
                            return;
                        }
                    
    #if EN
                        if (sSelectFieldArr[i].ToLower() == arrRadioAllfileds[k].ToLower())
    #else
                        if (sSelectFieldArr[i] == arrRadioAllfileds[k])
    #endif
                        {
                            for (int m = 0; m < sNotShowFileList.Count; m++)
                            {
                                if (!removed)
                                {
                                    if (sSelectFieldArr[i] == sNotShowFileList[m] && sNotShowFileList[m] != "UserName" && sNotShowFileList[m] != "Tname")
                                    {
                                        sNotShowFileList.RemoveAt(m);
                                        removed = true;
                                    }
                                }
                            }
                            strColumn = strColumn + "?,";
                            myOleDbCommand.Parameters.AddWithValue("@p" + myOleDbCommand.Parameters.Count, arrvalues[i]);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(UserInfo.currCustno))
                {
                    strColumn = "?," + strColumn;
                    myOleDbCommand.Parameters.Insert(0, new OleDbParameter("@c", UserInfo.currCustno));
                }
                strColumn = strColumn.Substring(0, strColumn.Length - 1);
                string insertSql = "insert into ImportData values (" + strColumn + ")";

                myOleDbCommand.CommandText = insertSql;
                myOleDbCommand.ExecuteNonQuery();
            }
            finally
            {
                myOleDbConnection.Close();
            }
        }

        private bool UpdateRepeat(string vwhere)
        {
            return new DataExplorerDAO().UpdateRepeat(vwhere);
        }

        private DataTable GetRepeatCusts(string vdata, string isrepeat)
        {
            return new DataExplorerDAO().GetRepeatCusts(vdata, isrepeat);
        }

        public bool deleteCFtmp()
        {
            return new DataExplorerDAO().deleteCFtmp();
        }

        /// <summary>
        /// 清除数据 cond
        /// </summary>
        public bool deleteDBTmp(string vtable,string cond)
        {

            return new DataExplorerDAO().deleteDBTmp(vtable, cond);
        }

        /// <summary>
        /// 导入临时数据 cond
        /// </summary>
        private bool InportTMPData(string vtable,string cond)
        {

            return new DataExplorerDAO().InportTMPData(vtable, cond);
        }
    }
}
