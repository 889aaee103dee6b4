using System;
using System.Data;//添加引用
using System.Windows.Forms;
using System.Management;

using Com.Server.AppCode.Rule;//添加引用
using Com.Server.AppCode.Common;
using Com.Server.AppCode.Common.SercurityLib;
using Com.DataScript.Properties;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.User;

namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 系统参数服务对象
    /// </summary>
    public class SysParamService : BusinessRule
    {
        /// <summary>
        /// 系统参数表
        /// </summary>
        public static DataTable dtSysParam = null;

        /// <summary>
        /// 增加参数
        /// </summary>
        /// <returns></returns>
        public bool Addparam(SysParamEntity objParam)
        {
            this.Function = "KH0101";
            objParam.MEMBERID =PubShare.Memberid;
            objParam.PARAMVALUE = GetNewValue(objParam.PARAMGROUP);//获取对应的编号值
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{1}'",PubShare.Memberid,objParam.PARAMGROUP) + "}";
            int nRes = objParam.PARAMVALUE.Length > 0 ? this.ExecuteDatabase() : 0;
            if (nRes > 0)
            {
                MessageBox.Show("恭喜您，设置成功！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("抱歉，设置失败！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return nRes > 0;
        }

        /// <summary>
        /// 保存菜单设置参数
        /// </summary>
        /// <returns></returns>
        public bool saveMenuSet(SysParamEntity objParam)
        {
            this.Function = "KH0101";
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{1}','paramname':'{2}'",PubShare.Memberid, objParam.PARAMGROUP, objParam.PARAMNAME) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }

        /// <summary>
        /// 删除参数设置
        /// </summary>
        /// <param name="tid"></param>
        public bool RemoveParam(string tid)
        {
            this.Function = "KH0102";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','tid':'{1}'",PubShare.Memberid,tid) + "}";
            this.JsonData =this.JsonCondition;
            int nRes = this.ExecuteDatabase();
            if (nRes <= 0)
            {
                MessageBox.Show("抱歉，删除失败！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return nRes > 0;
        }

        /// <summary>
        /// 获取唯一识别串
        /// </summary>
        /// <returns></returns>
        public string GetMemberid()
        {
            string memberid =SystemEnum.Memberid;
            this.Function = "KH0103";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{1}'", SystemEnum.Memberid, SystemEnum.Param_Important) + "}";
            DataTable dt = SearchList();
            if (dt!=null && dt.Rows.Count>0)
            {
                memberid = dt.Rows[0]["paramvalue"].ToString();
                dt.Dispose();
            }
            return memberid;
        }

        /// <summary>
        /// 获取系统参数列表
        /// </summary>
        /// <param name="paramgroup"></param>
        /// <returns></returns>
        public DataTable GetParamList(string paramgroup)
        {
            if (dtSysParam == null || dtSysParam.Rows.Count <= 0)
            {
                this.Function = "KH0103";
                this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{1}'",PubShare.Memberid,paramgroup) + "}";
                dtSysParam = SearchList();
            }
            return dtSysParam;
        }

        /// <summary>
        /// 获取系统菜单列表
        /// </summary>
        /// <param name="paramgroup"></param>
        /// <returns></returns>
        public DataTable GetMenuList(string paramgroup)
        {
            this.Function = "KH0103";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{1}'", PubShare.Memberid, paramgroup) + "}";
            DataTable dt = SearchList();
            return dt;
        }


        /// <summary>
        /// 修改参数设置
        /// </summary>
        /// <returns></returns>
        public bool Updateparam(SysParamEntity objParam)
        {
            this.Function = "KH0106";
            objParam.MEMBERID = PubShare.Memberid;
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','tid':'{1}'", PubShare.Memberid, objParam.TID) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }

        /// <summary>
        /// 修改单据默认设置查看
        /// </summary>
        /// <param name="paramname_list"></param>
        /// <returns></returns>
        public bool UpdateBaseParamToTrue(string paramname_list)
        {
            this.Function = "KH0107";
            paramname_list = "paramname in (" + paramname_list + ")";

            this.JsonData = "{'paramvalue':'1'}";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{2}','vwhere':\"{1}\"", PubShare.Memberid, paramname_list, SystemEnum.Param_Base) + "}";
            int nRes = this.ExecuteDatabase();

            return nRes > 0;
        }

        /// <summary>
        /// 修改备注设置参数
        /// </summary>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool UpdateRemarkParam(SysParamEntity objParam)
        {
            this.Function = "KH0108";
            objParam.MEMBERID = PubShare.Memberid;
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','tid':'{1}'", PubShare.Memberid, objParam.TID) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }


        /// <summary>
        /// 【状态栏参数】修改状态栏参数设置状态
        /// </summary>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool UpdateStatusParam(string objParam, string maintab_tables)
        {

            string strwhere = string.Format("paramgroup={0} and paramname in ('{1}')", SystemEnum.Param_DefineList, maintab_tables.Replace(",", "','"));
            //set json
            this.Function = "KH0114";
            this.JsonData = "{" + objParam + "}";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", strwhere) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }

        /// <summary>
        /// 删除系统菜单模块
        /// </summary>
        /// <param name="paramgroup"></param>
        /// <returns></returns>
        public bool deleteMenuSet(string paramgroup)
        {
            this.Function = "KH0111";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{1}'", PubShare.Memberid, paramgroup) + "}";
            //在一个json里还是要拼上这个参数啊，要不找不到表名
            this.JsonData =this.JsonCondition;
            int nRes = this.ExecuteDatabase();

            return nRes > 0;
        }

        /// <summary>
        /// 更新【产品】模块的基础设置
        /// </summary>
        /// <returns></returns>
        public bool UpdateBaseParam(SysParamEntity objParam)
        {
            this.Function = "KH0110";
            objParam.MEMBERID = PubShare.Memberid;
            string strwhere = string.Format("paramgroup={0} and paramname='{1}'", objParam.PARAMGROUP, objParam.PARAMNAME);
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','paramgroup':'{1}','vwhere':\"{2}\"", PubShare.Memberid, objParam.PARAMGROUP, strwhere) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }


        /// <summary>
        /// 【提示参数】保存提示设置参数
        /// </summary>
        /// <param name="paramname"></param>
        /// <param name="paramgroup"></param>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool SaveAlertSet(string paramname, string paramgroup, SysParamEntity objParam)
        {
            this.Function = "KH0101";
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'paramname':'{0}','paramgroup':'{1}'", paramname, paramgroup) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }


        /// <summary>
        /// 【系统参数】修改系统简称
        /// </summary>
        /// <param name="paramname"></param>
        /// <param name="paramgroup"></param>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool UpdateSystemName(string paramname, string paramgroup, SysParamEntity objParam)
        {
            this.Function = "KH0113";
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'paramname':'{0}','paramgroup':'{1}'", paramname, paramgroup) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }

       /// <summary>
       /// 【系统参数】更新模块参数
       /// </summary>
       /// <param name="maintab_tables"></param>
       /// <param name="objParam"></param>
       /// <returns></returns>
        public bool UpdateModelParam(string maintab_tables, SysParamEntity objParam)
        {
            string strwhere = string.Format("paramgroup={0} and paramname in ('{1}')", SystemEnum.Param_NoUseModel, maintab_tables);
            this.Function = "KH0115";
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", strwhere) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }

        /// <summary>
        /// 【系统参数】删除模块参数
        /// </summary>
        /// <param name="dtable"></param>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool DelModel(string dtable, SysParamEntity objParam)
        {
            objParam.PARAMGROUP = SystemEnum.Param_NoUseModel;
            this.Function = "KH0116";
            this.JsonData = ObjectToJson(objParam);
            this.JsonCondition = "{'paramname':'" + dtable + "'}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }

        /// <summary>
        /// 【销售管理】获取日期参数列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDateColumnList()
        {
            this.Function = "KH0302";
            string strwhere = "columnName like '%日期%' and datatable='t_kh_cf'";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", strwhere) + "}";
            DataTable dt = SearchList();
            return dt;
        }


        /// <summary>
        /// 获取本地系统参数值
        /// </summary>
        /// <param name="sFieldName">处理字段 remark,paramname,paramvalue</param>
        /// <param name="sCondition">查询条件</param>
        /// <returns>参数值</returns>
        public string GetParamInfo(string sFieldName, string sCondition)
        {
            string strRes = "";

            if (dtSysParam != null && dtSysParam.Rows.Count > 0)
            {
                DataRow[] drs = dtSysParam.Select(sCondition);
                if (drs != null)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        string strParamName = drs[i]["PARAMNAME"].ToString();
                        string strValue = drs[i]["PARAMVALUE"].ToString();
                        string remark = drs[i]["remark"].ToString();

                        if (sFieldName.ToLower().Equals("remark"))
                        {
                            strRes = remark;
                            break;
                        }

                        if (sFieldName.ToLower().Equals("paramname"))
                        {
                            strRes = strParamName;
                            break;
                        }

                        if (sFieldName.ToLower().Equals("paramvalue"))
                        {
                            strRes = strValue;
                            break;
                        }
                    }
                }
            }
            return strRes;
        }

        /// <summary>
        /// 获取参数组的新编号值
        /// </summary>
        /// <param name="paramgroup"></param>
        /// <returns></returns>
        public string GetNewValue(string paramgroup)
        {
            try
            {
                string res = GetParamInfo("paramvalue", "paramgroup='" + paramgroup + "' and tid=max(tid)");
                if (!res.Equals("null"))
                {
                    if (res.Length > 0)
                    {
                        res = (int.Parse(res) + 1).ToString();
                    }
                    else
                    {
                        res = "1";
                    }
                    return res;
                }
            }
            catch { }
            return "";
        }

        /// <summary>
        ///  备份文件到指定目录下
        /// </summary>
        /// <param name="pathfrom">源文件物理位置</param>
        /// <param name="pathto">备份文件物理位置</param>
        /// <returns></returns>
        public void testFile(string pathfrom, string pathto)
        {
            System.IO.FileInfo source = new System.IO.FileInfo(pathfrom);
            System.IO.FileInfo target = new System.IO.FileInfo(pathto);
            try
            {
                if (target.Exists)
                {
                    source.CopyTo(pathto,true);
                }
                else
                {
                    //文件不存在则copy过去
                    source.CopyTo(pathto);
                }
                source.CopyTo(pathto, true);

            }
            catch (Exception e)
            {
                CFileLog.ExceptionToLog("SysParamService.testFile() " + "文件备份出现异常: " + e.Message);
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="vwhere">查询条件</param>
        /// <returns></returns>
        public DataTable GetSysList(string vwhere)
        {
            this.Function = "KH0109";
            this.JsonCondition = "{'vwhere':\"" + vwhere + "\"}";
            DataTable dt = SearchList();
            return dt;
        }

        /// <summary>
        /// 获取在线参数值
        /// </summary>
        /// <param name="cond">查询条件</param>
        /// <returns></returns>
        public string GetParamValue(string cond)
        {
            string strRes = "";
            SysParamService srv = new SysParamService();
            DataTable dt = srv.GetSysList(cond);
            if (dt!=null && dt.Rows.Count>0)
            {
                strRes = dt.Rows[0]["paramValue"].ToString();
                dt.Dispose();
            }
            return strRes;
        }
    }
}
