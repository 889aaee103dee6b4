/*
 * Saves and reads the mail-settings record through EmailDAO, building the update as one string of
 * SQL assignments.
 */
using System;
using System.Data;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;

namespace Com.TELMEBEX.AppCode.Email
{
    public class EmailService : BusinessRule
    {
        //邮件参数设置保存
        public bool SaveEmailInfo(EmailEntity objEmail)
        {
            // Text values turn null into empty and double single quotes so they stay inside the
            // SQL literal; EnableSsl, PortNo and IntervalSec are inserted in their ToString form
            // without that step.
            string vdata = @"SmtpServerSDress='" + (objEmail.SmtpServerSDress ?? "").Replace("'", "''") + "',";
            vdata += @"EnableSsl='" + objEmail.EnableSsl + "',";
            vdata += @"PortNo='" + objEmail.PortNo + "',";
            vdata += @"CfgEmail='" + (objEmail.CfgEmail ?? "").Replace("'", "''") + "',";
            vdata += @"EmailPassword='" + (objEmail.EmailPassword ?? "").Replace("'", "''") + "',";
            vdata += @"IntervalSec='" + objEmail.IntervalSec + "',";
            vdata += @"MailContentFormat='" + (objEmail.MailContentFormat ?? "").Replace("'", "''") + "',";
            vdata += @"Signature='" + (objEmail.Signature ?? "").Replace("'", "''") + "',";
            // The last assignment has no trailing comma, so the whole string forms a complete SET
            // list for UpdateInfo.
            vdata += @"Remark='" + (objEmail.Remark ?? "").Replace("'", "''") + "'";
        
            return new EmailDAO().UpdateInfo(vdata);
        }

        //邮件设置查询
        public EmailEntity SearchEmail()
        {
            string strCol = "SmtpServerSDress,EnableSsl,PortNo,CfgEmail,EmailPassword,IntervalSec,MailContentFormat,Signature,Remark";
            return new EmailDAO().GetEmailInfo(strCol);
        }

        public DataTable SearchEmailList()
        {
            string strcol = "*";
            // Only the row with TID '101' is asked for, with every column.
            string vwhere = "TID='101'";
            DataTable dtEmail = new EmailDAO().GetEmailList(strcol, vwhere );
            return dtEmail;

        }
    }
}
