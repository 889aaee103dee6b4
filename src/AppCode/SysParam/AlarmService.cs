/*
 * Hands alarm list reads, and the creation of birthday and alert notices, to AlarmDAO; the two
 * notice methods call static DAO members and return nothing.
 */
using System.Collections.Generic;
using System.Data;
using GemBox.ExcelLite;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;

namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 系统警告Service [对应表:PROPERTY]
    /// </summary>
    public class AlarmService : BusinessRule
    {
        /// <summary>
        /// Static, so one list and one filter are shared by every instance and every screen that
        /// uses them.
        /// </summary>
        public static List<string> lstAlarm = new List<string>();
        public static string vwhere = "";
        
        /// <summary>
        /// 得到列表
        /// </summary>
        public DataTable GetAlarmList()
        {
            return new AlarmDAO().GetAlarmList();
        }

        public void CreateBirthDayNotice()
        {
            AlarmDAO.CreateBirthDayNotice();
        }

        public void CreateAlertNotice()
        {
            AlarmDAO.CreateAlertNotice();
        }

    }
}
