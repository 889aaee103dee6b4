/*
 * Static entry points: InitSystemData runs the t_sys_KH_Drasarix_SysInfo procedure, and AlarmCount
 * counts the rows of BusinessSql.lgUser. The SMS and setup methods ignore their arguments and
 * either do nothing or return fixed values (true, "0").
 */
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.SysConfig;
using System.Windows.Forms;
using Com.Server.AppCode.SMS;
using Com.Server.AppCode.DbSql;
using Com.Server.AppCode.Common;
using System.Data.SqlClient;
using System.Net.Sockets;

namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// SysService 的摘要说明
    /// </summary>
    public class SysService : BusinessRule
    {

        public static void InitSystemData()
        {
            DbHelper.ExecuteNonQuery("exec t_sys_KH_Drasarix_SysInfo"); 
        }


        public static int AlarmCount()
        {
            // Reads the shared table directly, so lgUser must already be set or this call throws.
            return BusinessSql.lgUser.Rows.Count;
        }

        public static void SearchAndSendSms()
        {

        }



        public static bool SendSms(string sMobile30, string sSmsContent)
        {
            return true;
        }


        static string SmsServiceUrl = "";

        public static string GetSmsNum()
        {

            return "0";

        }



        public static void GetUserSetupParam()
        {

        }


        static string checkCode = "";
    }
}
