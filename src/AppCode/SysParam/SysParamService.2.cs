/*
 * Reads and writes configuration rows in t_sys_param, each with a tid, a paramgroup and paramname
 * pair, a value, a remark and a saved flag. Save methods first clear any row with the same name
 * and group using a plain delete, then call an insert stored procedure. Update methods change one
 * row by tid, using SQL text that BusinessSql.FillSql returns. The list readers leave out fixed
 * sets of groups or names, log any error through ServerLogService and return null; GetNewValue
 * builds on GetParamList.
 */
using System;
using System.Security;
using System.Data;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DbSql;
using Com.Server.AppCode.Common;
using Com.Server.AppCode.Auth;
using System.Data.SqlClient;
using Com.Server.AppCode.SysConfig;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// SysParamService 的摘要说明
    /// </summary>
    public class SysParamService : BusinessRule
    {
        private static DataTable dtSysParam = null;

        /// <summary>
        /// Replaces the row for objParam's group and name: the delete runs first as its own call,
        /// then t_sys_param_add inserts the new values. The delete treats a null name or group as
        /// an empty string, but the insert passes them unchanged. The result is true whenever the
        /// procedure's count is zero or more, so a call that reports no affected rows still
        /// succeeds.
        /// </summary>
        public bool Addparam(SysParamEntity objParam)
        {
            //删除之前的参数
            string strSql = "delete from t_sys_param where paramname=@paramname and paramgroup=@paramgroup ";
            DbHelper.ExecuteNonQuery(strSql, new SqlParameter[]{
            new SqlParameter("@paramname",objParam.PARAMNAME ?? ""),
            new SqlParameter("@paramgroup",objParam.PARAMGROUP ?? "")
            });
            SqlParameter[] p = new SqlParameter[]{
     		new SqlParameter("@paramgroup",objParam.PARAMGROUP),
			new SqlParameter("@paramname",objParam.PARAMNAME),
			new SqlParameter("@paramvalue",objParam.PARAMVALUE),
            new SqlParameter("@remark",objParam.REMARK)
			};
            return (DbHelper.ExecuteNonQuery("t_sys_param_add", p, CommandType.StoredProcedure) >= 0);
        }

        /// <summary>
        /// Same delete-then-insert sequence as Addparam, but the insert goes through
        /// t_sys_param_saveMenuSet.
        /// </summary>
        public bool saveMenuSet(SysParamEntity objParam)
        {
            //删除之前的参数
            string strSql = "delete from t_sys_param where paramname=@paramname and paramgroup=@paramgroup ";
            DbHelper.ExecuteNonQuery(strSql, new SqlParameter[]{
            new SqlParameter("@paramname",objParam.PARAMNAME ?? ""),
            new SqlParameter("@paramgroup",objParam.PARAMGROUP ?? "")
            });
            SqlParameter[] p = new SqlParameter[]{
     		new SqlParameter("@paramgroup",objParam.PARAMGROUP),
			new SqlParameter("@paramname",objParam.PARAMNAME),
			new SqlParameter("@paramvalue",objParam.PARAMVALUE),
            new SqlParameter("@remark",objParam.REMARK)
			};
            return (DbHelper.ExecuteNonQuery("t_sys_param_saveMenuSet", p, CommandType.StoredProcedure) >= 0);
        }


        /// <summary>
        /// 根据传入的tid删除记录
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public bool RemoveParam(string tid)
        {
            //删除之前的参数
            string strSql = "delete from t_sys_param where tid=@tid ";
            // True only when at least one row was deleted, so an unknown tid gives false; a null
            // tid is matched as an empty string.
            return DbHelper.ExecuteNonQuery(strSql, new SqlParameter[]{
            new SqlParameter("@tid",tid ?? "")
            }) > 0;
        }

        public string GetMemberid()
        {
            string sql = "select memberid from t_sys_param where paramgroup='SmsAccount' and paramname='用户登录账号' ";
            // Convert.ToString turns a null result (no matching row) or DBNull into an empty
            // string instead of throwing.
            return Convert.ToString(DbHelper.ExecuteScalar(sql));
        }

        ///根据分组类型，获取所有参数列表
        public DataTable GetParamList(string paramgroup)
        {
            try
            {
                // An empty string drops the group filter, but null does not, because null == "" is
                // false. With null the filter is still added, @paramgroup is bound to "", and only
                // rows with an empty group match.
                string sCondition = paramgroup == "" ? "" : " and paramgroup=@paramgroup";
                // paramsaved is normalised: NULL, 'False' and 'false' become 'False', and any
                // other text becomes 'True'. Rows are ordered by tid, and GetNewValue relies on
                // this to pick the last row.
                string sql = "select tid, case isnull(paramsaved,'False') when 'False' then 'False' when 'false' then 'False' else 'True' end as paramsaved, paramname, paramvalue, paramgroup, isnull(remark,'') as remark, '' as special from t_sys_param  where  paramgroup not in ('SmsAccount','SmsCheckRule','Client2','OnlineServer','MainUI','MenuSet') " + sCondition + " order by tid";
                SqlParameter[] p = new SqlParameter[]{
                new SqlParameter("@paramgroup",paramgroup ?? "")
                };
                return DbHelper.ExecuteDataset(sql, p, CommandType.Text).Tables[0];
            }
            catch (Exception ex)
            {

                // Any failure is logged and becomes a null return, so callers must check for null.
                ServerLogService.SaveErrLog(ex.Message.ToString(), ex.StackTrace.ToString());
                return null;

            }
        }

        ///根据分组类型，获取所有参数列表
        public DataTable GetMenuList(string paramgroup)
        {
            try
            {
                // The extra filter can only narrow the fixed MenuSet group: "MenuSet" or "" return
                // the same rows, and any other group returns an empty table.
                string sCondition = paramgroup == "" ? "" : " and paramgroup=@paramgroup";
                string sql = "select  paramname,paramvalue  from t_sys_param  where  paramgroup ='MenuSet' and paramname not in('UserPwdDays','UserLockDays','PwdExpireDays','debug') " + sCondition;
                SqlParameter[] p = new SqlParameter[]{
                new SqlParameter("@paramgroup",paramgroup ?? "")
                };
                return DbHelper.ExecuteDataset(sql, p, CommandType.Text).Tables[0];
            }
            catch (Exception ex)
            {

                ServerLogService.SaveErrLog(ex.Message.ToString(), ex.StackTrace.ToString());
                return null;

            }
        }


        /// <summary>
        /// 修改参数表
        /// </summary>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool Updateparam(SysParamEntity objParam)
        {
            // Sets the saved flag and the value of the row with objParam.TID, and returns true
            // only if a row changed.
            SqlParameter[] p = new SqlParameter[]
            {   
                new SqlParameter("@paramsaved", objParam.Paramsaved),
                new SqlParameter("@paramvalue", objParam.PARAMVALUE),
                new SqlParameter("@tid", objParam.TID)
            };
            return (DbHelper.ExecuteNonQuery(BusinessSql.FillSql("Update_t_sys_param_By_Tid"), p) > 0);
        }

        /// <summary>
        /// 修改基础资料中特殊处理的参数表
        /// </summary>
        /// <param name="paramname_list"></param>
        /// <returns></returns>
        public bool UpdateBaseParamToTrue(string paramname_list)
        {
            // paramname_list goes into the SQL text as it is, so it must already be a
            // comma-separated list of quoted names, such as 'A','B'. Every BaseParamSettingSpecial
            // row whose name is not in that list is marked saved.
            string sql = "update  t_sys_param set paramsaved='True' where paramgroup='BaseParamSettingSpecial' and  paramname not in (" + paramname_list + ")";
            DbHelper.ExecuteNonQuery(sql);
            // The row count is not checked, so this returns true even when no row changed.
            return true;
        }

        /// <summary>
        /// 修改变量备注
        /// </summary>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool UpdateRemarkParam(SysParamEntity objParam)
        {
            SqlParameter[] p = new SqlParameter[]
            {   
                new SqlParameter("@remark", objParam.REMARK),
                new SqlParameter("@tid", objParam.TID)
            };
            return (DbHelper.ExecuteNonQuery(BusinessSql.FillSql("Update_t_sys_param_remark_By_Tid"), p) > 0);
        }


        /// <summary>
        /// 修改参数表
        /// </summary>
        /// <param name="objParam"></param>
        /// <param name="maintab_tables"></param>
        /// <returns></returns>
        public bool UpdateStatusParam(string objParam, string maintab_tables)
        {
            // objParam here is the status text, bound to @status together with @maintab_tables.
            SqlParameter[] p = new SqlParameter[]
            {   
                new SqlParameter("@status", objParam),
                new SqlParameter("@maintab_tables", maintab_tables)
            };
            return (DbHelper.ExecuteNonQuery(BusinessSql.FillSql("Update_t_sys_param_status"), p) > 0);
        }

        public bool deleteMenuSet(string paramgroup)
        {
            //删除之前的参数
            string strSql = "delete from t_sys_param where  paramgroup=@paramgroup ";
            // Removes every row in the group, whatever its name, and returns true without checking
            // the row count.
            DbHelper.ExecuteNonQuery(strSql, new SqlParameter[]{
            new SqlParameter("@paramgroup",paramgroup ?? "")
            });
            return true;
        }

        /// <summary>
        /// 修改参数表
        /// </summary>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool UpdateBaseParam(SysParamEntity objParam)
        {
            SqlParameter[] p = new SqlParameter[]
            {   
                new SqlParameter("@paramvalue", objParam.PARAMVALUE),
                new SqlParameter("@tid", objParam.TID)
            };
            return (DbHelper.ExecuteNonQuery(BusinessSql.FillSql("Update_t_sys_param_Base_By_Tid"), p) > 0);
        }


        /// <summary>
        /// 提醒参数保存
        /// </summary>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool SaveAlertSet(string paramname, string paramgroup, SysParamEntity objParam)
        {
            //删除之前的参数
            string strSql = "delete from t_sys_param where paramname=@paramname and paramgroup=@paramgroup ";
            // The delete is keyed by the paramname and paramgroup arguments, but the insert takes
            // its name from objParam and passes no group. If the two names differ, the old row is
            // removed and a row with the other name is added.
            DbHelper.ExecuteNonQuery(strSql, new SqlParameter[]{
            new SqlParameter("@paramname",paramname ?? ""),
            new SqlParameter("@paramgroup",paramgroup ?? "")
            });
            SqlParameter[] p = new SqlParameter[]{
     		new SqlParameter("@paramname",objParam.PARAMNAME),
			new SqlParameter("@paramvalue",objParam.PARAMVALUE)
			};
            // As in Addparam, a procedure count of zero or more counts as success.
            return (DbHelper.ExecuteNonQuery("t_sys_param_add_Alert", p, CommandType.StoredProcedure) >= 0);
        }

        /// <summary>
        /// 修改软件名和公司名
        /// </summary>
        /// <param name="objParam"></param>
        /// <returns></returns>
        public bool UpdateSystemName(string paramname, string paramgroup, SysParamEntity objParam)
        {
            //修改之前的参数
            string strSql = "update  t_sys_param set paramvalue=@paramvalue where paramname=@paramname and paramgroup=@paramgroup ";
            // Updates in place and never inserts: if no row has this name and group, the result is
            // false and nothing is stored. A null value is stored as an empty string.
            return DbHelper.ExecuteNonQuery(strSql, new SqlParameter[]{
            new SqlParameter("@paramvalue",objParam.PARAMVALUE ?? ""),
            new SqlParameter("@paramname",paramname ?? ""),
            new SqlParameter("@paramgroup",paramgroup ?? "")
            }) > 0;
        }

        /// <summary>
        /// 检索记录下的总字段列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDateColumnList()
        {
            SqlParameter[] p = new SqlParameter[]
			{
     		};
            return (DbHelper.ExecuteDataset("GetDateColumnList", p, CommandType.StoredProcedure).Tables[0]);
        }


        public string GetParamInfo(string sFieldName, string sCondition)
        {
            try
            {
                // sFieldName is put into the SQL as both column and alias, and sCondition is
                // appended after 1=1, so it must begin with a connector such as " and
                // paramgroup=...". Only rows whose trimmed IsActive is '1' qualify, and since
                // there is no order by, top 1 takes whichever of them the server returns first.
                object obj = DbHelper.ExecuteScalar(" select top 1  case isnull(" + sFieldName + ",'') when '' then '' else   " + sFieldName + "  end as " + sFieldName + "  from  t_sys_param where  rtrim(ltrim(isnull(IsActive,''))) ='1' and 1=1  " + sCondition);
                return Convert.ToString(obj);
            }
            catch (Exception ex)
            {
                ServerLogService.SaveErrLog(ex.Message.ToString(), ex.StackTrace.ToString());
                // A failure is logged and returns "", the same as a missing row, so callers cannot
                // tell the two apart.
                return "";
            }
        }


        /// <summary>
        /// 产生新值
        /// </summary>
        /// <param name="paramgroup"></param>
        /// <returns></returns>
        public string GetNewValue(string paramgroup)
        {
            // Relies on GetParamList ordering by tid: for rows with tid 1, 2 and 3, the value of
            // row 3 is returned. A null result or an empty table gives "".
            DataTable dt = GetParamList(paramgroup);
            if (dt != null && dt.Rows.Count >= 1)
            {
                string maxval = dt.Rows[dt.Rows.Count - 1]["paramvalue"].ToString();
                return maxval;
            }
            else
            {
                return ""; //规则为空时要返回空串
            }

        }

        /// <summary>
        /// 测试纯路径是否正常
        /// </summary>
        /// <param name="pathfrom"></param>
        /// <param name="pathto"></param>
        public void testFile(string pathfrom, string pathto)
        {
            //文件操作实现
            StreamWriter sw = File.AppendText(pathfrom);
            sw.WriteLine(DateTime.Now.ToString(), " 读写本地硬盘的文件通讯时间头部协议日志,请问明白否？");
            sw.Flush();
            sw.Close();
            // Deleting straight after writing leaves nothing behind, and it also removes any file
            // that was already at the path.
            File.Delete(pathfrom);

            // The second path is only tried after the first one succeeds, and any I/O error goes
            // up to the caller.
            StreamWriter sw1 = File.AppendText(pathto);
            sw1.WriteLine("尾部协议结束标识");
            sw1.Flush();
            sw1.Close();
            File.Delete(pathto);
        }


        public DataTable GetSysList(string vwhere)
        {
            // Returns an empty table unless the OperateSet row named vwhere holds exactly 'FT02',
            // so callers can test the row count.
            string sql = "select paramvalue from  t_sys_param where  paramname=@paramname  and paramgroup='OperateSet' and paramvalue in ('FT02') ";
            SqlParameter[] p = new SqlParameter[]{
            new SqlParameter("@paramname",vwhere ?? "")
            };
            DataTable dt = DbHelper.ExecuteDataset(sql, p, CommandType.Text).Tables[0];
            return dt;
        }
    }

}
