/*
 * Reads, stores and searches sent-mail records through EmailSendDAO and sends mail over SMTP with
 * System.Net.Mail. The static pagesize and page values are shared by every instance and set the
 * paging of the list queries. Each send path loads the SMTP settings through
 * EmailService.SearchEmail and ends in the nine-argument SendEMail, which builds the MailMessage
 * and SmtpClient, sends once and disposes both. The entity-based SendMail turns any exception into
 * its return string, while the ArrayList overload and SendMail_Special let exceptions reach the
 * caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Net.Mail;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;

using Com.TELMEBEX.AppCode.NewSys;
using Com.TELMEBEX.AppCode.Sms;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.Common;

namespace Com.TELMEBEX.AppCode.Email
{
    /// <summary>
    /// 发送邮件 [对应表:EmailSend]
    /// </summary>
    public class EmailSendService : BusinessRule
    {
        public static string Tid = "";
        /// <summary>
        /// Rows per page for GetEmailList and GetEmailListSearch; because it is static, a change
        /// made by one screen applies to every later query.
        /// </summary>
        public static int pagesize = 8;  //显示条数
        /// <summary>
        /// One-based page number passed with pagesize to the DAO; callers move it before reloading
        /// a list.
        /// </summary>
        public static int page = 1;	    //页数 

        public DataTable GetEmailList(int flag) 
        {
            // Summary columns only; the full record, including Content and Attachment, is read by
            // GetEmailListInfo.
            string strcol ="Tid,Cust,Sender,Title,Sendtime,SendStatus";
            DataTable dtEmail = new EmailSendDAO().GetEmailList(strcol, pagesize, page, flag);
            return dtEmail;
        }

        public DataTable GetEmailListInfo(string tid)
        {
            string strcol = "Tid,Cust,CusMobile,CusEmail,Sender,SenderMobile,SenderEmail,Title,Content,Attachment,Sendtime,SendStatus,Remark";
            DataTable dtEmail = new EmailSendDAO().GetEmailListInfo(tid, strcol);
            return dtEmail;
        }

        public bool AddEmail(EmailSendEntity objEmail)
        {
            return new EmailSendDAO().AddEmail(objEmail);
        }
        public bool DelEmail(string vwhere)
        {
            return new EmailSendDAO().DelEmail(vwhere);
        }

        public DataTable GetEmailListSearch(string vwhere, int flag)
        {
            string strcol = "Tid,Cust,Sender,Title,Sendtime,SendStatus";
            DataTable dtEmail = new EmailSendDAO().GetEmailListSearch(strcol,vwhere, pagesize, page, flag);
            return dtEmail;
        }

        #region 发送邮件（按客户编码）
        public static string SendMail(EmailSendEntity sendEmailEntity)
        {
            // The saved SMTP settings are read from storage on every call before delegating.
            EmailEntity emailEntity = new EmailService().SearchEmail();

            return SendMail(sendEmailEntity, emailEntity);
        }
        #endregion

        #region 发送邮件（按客户编码）
        public static string SendMail(EmailSendEntity sendEmailEntity, EmailEntity emailEntity)
        {
            // Success is reported as the fixed text "100|发送成功"; on failure the exception message
            // is returned instead, so callers compare the string rather than catch.
            try
            {
                //发送邮件
                ArrayList arrSendTo = new ArrayList();
                // Only the customer's address goes into the list, and the ArrayList overload sends
                // to its first element alone.
                arrSendTo.Add(sendEmailEntity.CusEmail); //客户邮箱
                string mailContent = sendEmailEntity.Content;
                string EmailTitle = sendEmailEntity.Title;
                SendMail(arrSendTo, mailContent, EmailTitle);
                return "100|发送成功";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

        }
        #endregion

        #region 发送邮件
        public static void SendMail(ArrayList arrMailTo, string mailContent, string EmailTitle)
        {
            // Settings are read again here, so any EmailEntity the caller already holds does not
            // take part.
            EmailEntity emailEntity = new EmailService().SearchEmail();
            string mailFrom = emailEntity.CfgEmail;
            // Only the first list entry becomes the recipient; an empty list throws
            // ArgumentOutOfRangeException here.
            string mailTo = arrMailTo[0].ToString();
            string smtpHost = emailEntity.SmtpServerSDress;
            // Convert.ToInt32 throws FormatException when PortNo is not numeric; the entity
            // overload turns that into its return message.
            int smtpPort = Convert.ToInt32(emailEntity.PortNo);
            string password = emailEntity.EmailPassword;
            string subject = EmailTitle;
            string body = mailContent;
            string attachFiles = "";

            bool bEnableSsl = Convert.ToBoolean(emailEntity.EnableSsl);
            // A MailContentFormat of "0" forces SSL off whatever EnableSsl holds; for example,
            // EnableSsl "True" with format "0" sends without SSL.
            if (emailEntity.MailContentFormat == "0")
                bEnableSsl = false;

            SendEMail(mailFrom, mailTo, smtpHost, smtpPort, password, subject, body, attachFiles, bEnableSsl);
        }
        #endregion

        #region 发送邮件2
        public static string SendMail_Special(string EmailTitle, string mailtoaddr, string emailContent)
        {
            EmailEntity emailEntity = new EmailService().SearchEmail();
            string mailFrom = emailEntity.CfgEmail;
            string mailTo = mailtoaddr;
            string smtpHost = emailEntity.SmtpServerSDress;
            // This path always uses port 25 and ignores the stored PortNo, and the
            // MailContentFormat rule for SSL is not applied.
            int smtpPort = 25;
            string password = emailEntity.EmailPassword;
            // A fixed product prefix and a space are put before the given title.
            string subject = "Contoso客户管理 " + EmailTitle;
            string body = emailContent;
            string attachFiles = "";
            bool bEnableSsl = Convert.ToBoolean(emailEntity.EnableSsl);

            SendEMail(mailFrom, mailTo, smtpHost, smtpPort, password, subject, body, attachFiles, bEnableSsl);
            // "1" only means no exception was raised; send failures propagate to the caller.
            return "1";
        }
        #endregion

        #region 发送邮件2(Gmail方式）
        private static void SendEMail(string mailFrom, string mailTo, string smtpHost, string password,
            string subject, string body, string attachFiles, bool isGmail)
        {
            // Same as the main overload with the port fixed at 25; the last flag is passed on as
            // the EnableSsl value.
            SendEMail(mailFrom, mailTo, smtpHost, 25, password, subject, body, attachFiles, isGmail);
        }
        #endregion

        #region 发送邮件(非Gmail方式）
        private static void SendEMail(string mailFrom, string mailTo, string smtpHost, int smtpPort, string password,
            string subject, string body, string attachFiles, bool isEnableSsl)
        {
            MailMessage msgmail = new MailMessage();
            msgmail.From = new MailAddress(mailFrom.Trim());
            msgmail.To.Add(mailTo.Trim());
            msgmail.Subject = subject.Trim();
            msgmail.Body = body.Trim();

            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
            smtp.Host = smtpHost;
            smtp.Port = smtpPort;

            // Credentials are set only when both sender and password are non-empty; otherwise the
            // client sends without a NetworkCredential.
            if (mailFrom != "" && password != "")
            {
                smtp.Credentials = new System.Net.NetworkCredential(mailFrom.Trim(), password.Trim()); //邮箱的用户名和密码
            }

            smtp.EnableSsl = isEnableSsl;

            if (attachFiles != null && attachFiles != "")
            {
                // Attachment paths are separated by ';', and each one is opened as an Attachment,
                // so a missing file throws before anything is sent.
                string[] attachFilelist = attachFiles.Split(';');

                for (int i = 0; i < attachFilelist.Length; i++)
                {
                    Attachment attach = new Attachment(attachFilelist[i]);   //添加附件
                    msgmail.Attachments.Add(attach);
                }
            }

            try
            {
                smtp.Send(msgmail);
            }
            finally
            {
                // Disposing in finally releases the message, its attachment file handles and the
                // client even when Send throws.
                msgmail.Dispose();
                smtp.Dispose();
            }
         
        }
        #endregion
    }
}
