/*
 * Sends mail and manages stored mail records for the current member. The instance methods set a
 * Function code and a hand-built JSON-style condition on the inherited business rule, optionally
 * set paging, then call SearchList or ExecuteDatabase; since these values live on the instance,
 * they are set first and the call comes last. The static SendMail overloads chain: the list
 * version and the settings-lookup version both build an EmailEntity and end in the two-argument
 * overload, which sends synchronously and returns "true" or "false" as text. SendMail_Special
 * hands the mail to a web page instead, and the private SendEMail pair sends asynchronously with a
 * chosen port and SSL setting.
 */
using System;
using System.Text;
using Com.TELMEBEX.AppCode.Common;
using Com.Server.AppCode.Common;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace Com.TELMEBEX.AppCode.Email
{
    public class EmailSendService : Com.Server.AppCode.Rule.BusinessRule
    {
        public static string Tid = "";
        /// <summary>
        /// Page size used by GetEmailList and GetEmailListSearch when flag is 1; being static, a
        /// change here affects every caller.
        /// </summary>
        public static int pagesize = 8;
        public static int page = 1;

        /// <summary>
        /// With flag 1 the query is paged by pagesize and WinControl.page; any other flag leaves
        /// PageSize and Page as the instance already holds them. For member "M01" the condition is
        /// {'memberid':'M01'}.
        /// </summary>
        public DataTable GetEmailList(int flag)
        {
            Function = "KH1001";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            if (flag == 1)
            {
                this.PageSize = pagesize;
                this.Page = WinControl.page;
            }
            DataTable dt = SearchList();
            // Only this method copies the total row count to WinControl.recordCount, and does so
            // after SearchList has run.
            WinControl.recordCount = RecordCount;
            return dt;
        }

        public DataTable GetEmailListInfo(string tid)
        {
            Function = "KH1004";
            // Filters on both the current member and the given tid; the table is returned as
            // SearchList gives it, with no check for zero rows.
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','tid':'{1}'", PubShare.Memberid, tid) + "}";
            DataTable dt = SearchList();
            return dt;
        }

        /// <summary>
        /// Overwrites fields on the caller's entity before saving: member id and user name come
        /// from PubShare, and SendDate and GDate are each set from DateTime.Now. Returns true only
        /// when at least one row was affected.
        /// </summary>
        public bool AddEmail(EmailSendEntity objEmail)
        {
            Function = "KH1002";
            objEmail.Memberid = PubShare.Memberid;
            objEmail.Username = PubShare.UserName;
            objEmail.SendDate = System.DateTime.Now;
            objEmail.GDate = System.DateTime.Now;

            base.JsonData = base.ObjectToJson(objEmail);
            base.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";

            int iCount = base.ExecuteDatabase();
            return iCount > 0;
        }

        public bool DelEmail(string vwhere)
        {
            Function = "KH1003";
            // vwhere is placed between double quotes inside the condition, and that same string is
            // also sent as JsonData; the result is true when one or more rows were affected.
            this.JsonCondition = "{'vwhere':\"" + vwhere + "\"}";
            JsonData = this.JsonCondition;
            int iCount = base.ExecuteDatabase();
            return iCount > 0;
        }

        /// <summary>
        /// Same paging rule as GetEmailList, but the condition holds only the vwhere text and the
        /// record count is not copied to WinControl.recordCount.
        /// </summary>
        public DataTable GetEmailListSearch(string vwhere, int flag)
        {
            Function = "KH1005";
            this.JsonCondition = "{" + string.Format("'vwhere':\"{0}\"", vwhere) + "}";
            if (flag == 1)
            {
                this.PageSize = pagesize;
                this.Page = WinControl.page;
            }
            DataTable dt = SearchList();
            return dt;
        }


        /// <summary>
        /// Builds the message and fixed sender settings, sends through the two-argument overload
        /// and ignores its "true"/"false" result. The caller's recipient list is cleared once that
        /// send returns, so a passed ArrayList comes back empty; if the send throws, the clear does
        /// not run.
        /// </summary>
        public static void SendMail(ArrayList arrMailTo, string mailContent, string EmailTitle)
        {
            EmailSendEntity sendEmail = new EmailSendEntity();//邮件实体类
            sendEmail.EmailTitle = EmailTitle;//邮件主题
            sendEmail.MailTo = arrMailTo;//收件人
            sendEmail.EmailContent = mailContent;//邮件正文

            EmailEntity email = new EmailEntity();
            email.EmailUser = "sender@mail.example";
            email.EmailSmtp = "smtp.126.com";
            email.EmailPwd = "EMAIL_PASSWORD_PLACEHOLDER";

            EmailSendService.SendMail(sendEmail, email);

            email = null;
            sendEmail = null;
            arrMailTo.Clear();
        }

        /// <summary>
        /// Reads sender settings from the first row of EmailService.SearchEmailList and ignores any
        /// further rows. With no table or no rows it shows a warning box and returns null, so
        /// callers see three outcomes: null, "false" or "true".
        /// </summary>
        public static string SendMail(EmailSendEntity sendEmailEntity)
        {
            //发送邮件
            string result;
            EmailEntity emailEntity = new EmailEntity();
            EmailService emailService = new EmailService();
            DataTable dtableEmail = emailService.SearchEmailList();
            if (dtableEmail != null && dtableEmail.Rows.Count > 0)
            {
                emailEntity.EmailUser = dtableEmail.Rows[0]["EmailUser"].ToString();
                emailEntity.EmailPwd = dtableEmail.Rows[0]["EmailPwd"].ToString();
                emailEntity.EmailSmtp = dtableEmail.Rows[0]["EmailSmtp"].ToString();
                result = EmailSendService.SendMail(sendEmailEntity, emailEntity);
            }
            else
            {
                MessageBox.Show("邮箱服务器未配置，请配置后再发送！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Sends one message synchronously and reports the result as the string "true" or "false";
        /// only SmtpException is caught, so other failures, such as an attachment path that does
        /// not exist, reach the caller.
        /// </summary>
        public static string SendMail(EmailSendEntity sendEmailEntity, EmailEntity emailEntity)
        {
            //发送邮件
            string address = "";
            System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient();//邮件发送对象
            smtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;//邮件发送方式
            smtpClient.Host = emailEntity.EmailSmtp;//邮件SMTP服务器
            CFileLog.DebugToLog("smtp服务器:" + smtpClient.Host);

            //修改为半角
            emailEntity.EmailUser = PubShare.ToDBC(emailEntity.EmailUser);
            // These assignments also change the caller's EmailEntity. The login name in the
            // credentials is the text before the first '@', so a user "name@domain" logs in as
            // "name"; a user with no '@' makes Substring get -1 and throw
            // ArgumentOutOfRangeException before anything is sent.
            emailEntity.EmailPwd = PubShare.ToDBC(emailEntity.EmailPwd);
            //电子邮件用户名
            string userName = emailEntity.EmailUser.Substring(0, emailEntity.EmailUser.IndexOf("@"));
            //构造邮件服务器信用证信息
            smtpClient.Credentials = new System.Net.NetworkCredential(userName, emailEntity.EmailPwd);
            CFileLog.DebugToLog("eUser:" + userName);
            // The password itself never reaches the log; only a fixed mask is written.
            CFileLog.DebugToLog("EmailPwd:******");

            System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage();//邮件对象
            mailMessage.From = new System.Net.Mail.MailAddress(emailEntity.EmailUser);//邮件发送者
            CFileLog.DebugToLog("发件人:" + emailEntity.EmailUser);
            //收件人地址
            foreach (object obj in sendEmailEntity.MailTo)
            {
                // Null and blank entries are skipped; non-blank ones are added as the untrimmed
                // string.
                if (obj != null && obj.ToString().Trim().Length > 0)
                {
                    address = obj.ToString();
                    mailMessage.To.Add(address);
                    CFileLog.DebugToLog("收件人:" + address);
                }
            }
            //抄送人地址（秘密抄送人）
            if (sendEmailEntity.CCObject != null && sendEmailEntity.CCObject.Trim().Length > 0)
            {
                mailMessage.Bcc.Add(sendEmailEntity.CCObject);
                CFileLog.DebugToLog("抄送人:" + sendEmailEntity.CCObject);
            }

            mailMessage.Subject = sendEmailEntity.EmailTitle;
            // Only the logged copy swaps ASCII punctuation for full-width forms, e.g. "Hi, A!" is
            // logged as "Hi， A！"; the Subject actually sent is unchanged.
            CFileLog.DebugToLog("主题:" + mailMessage.Subject.Replace("`", "｀").Replace("~", "～").Replace("!", "！").Replace("@", "＠").Replace("#", "＃").Replace("$", "＄").Replace("%", "％").Replace("^", "＾").Replace("&", "＆").Replace("*", "＊").Replace("(", "（").Replace(")", "）").Replace("{", "｛").Replace("}", "｝").Replace("[", "【").Replace("]", "】").Replace(";", "；").Replace(":", "：").Replace("'", "‘").Replace("\"", "“").Replace("\\", "＼").Replace("|", "｜").Replace("<", "＜").Replace(",", "，").Replace(".", "．").Replace(">", "＞").Replace("/", "／").Replace("?", "？"));
            mailMessage.Body = sendEmailEntity.EmailContent;
            // Same rewrite for the logged body; the Body that is sent keeps its original
            // characters.
            CFileLog.DebugToLog("内容:" + mailMessage.Body.Replace("`", "｀").Replace("~", "～").Replace("!", "！").Replace("@", "＠").Replace("#", "＃").Replace("$", "＄").Replace("%", "％").Replace("^", "＾").Replace("&", "＆").Replace("*", "＊").Replace("(", "（").Replace(")", "）").Replace("{", "｛").Replace("}", "｝").Replace("[", "【").Replace("]", "】").Replace(";", "；").Replace(":", "：").Replace("'", "‘").Replace("\"", "“").Replace("\\", "＼").Replace("|", "｜").Replace("<", "＜").Replace(",", "，").Replace(".", "．").Replace(">", "＞").Replace("/", "／").Replace("?", "？"));
            mailMessage.BodyEncoding = Encoding.UTF8;
            CFileLog.DebugToLog("正文编码:" + mailMessage.BodyEncoding);
            mailMessage.IsBodyHtml = false;
            //添加附件
            if (sendEmailEntity.Accessory != null && sendEmailEntity.Accessory.Length > 0)
            {
                // Accessory is a ';'-separated list of paths; empty pieces from a doubled or
                // trailing ';' are skipped, so "a.txt;;b.pdf;" attaches two files.
                foreach (string file in sendEmailEntity.Accessory.Split(';'))
                {
                    if (!string.IsNullOrEmpty(file))
                    {
                        //附件对象
                        System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(file, "application/octet-stream");
                        System.Net.Mime.ContentDisposition disposition = attachment.ContentDisposition;
                        //获取附件创建日期/创建时间
                        disposition.CreationDate = System.IO.File.GetCreationTime(file);
                        //获取附件修改日期/修改时间
                        disposition.ModificationDate = System.IO.File.GetLastWriteTime(file);
                        //获取附件读取日期/读取时间
                        disposition.ReadDate = System.IO.File.GetLastAccessTime(file);
                        //为邮件添加附件
                        mailMessage.Attachments.Add(attachment);
                    }
                }
            }
            mailMessage.Priority = System.Net.Mail.MailPriority.High;
            try
            {
                smtpClient.Send(mailMessage);
            }
            catch (System.Net.Mail.SmtpException ex)
            {
                MessageBox.Show("您的邮箱设置错误，请重新设置! \r\n\r\n" + ex.Message + "\r\n\r\n", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "false";
            }
            finally
            {
                // Runs on every path, after success or a caught SmtpException, disposing the
                // message together with its attachments, and the client.
                mailMessage.Dispose();
                smtpClient.Dispose();
            }
            return "true";
        }

        public static string SendMail_Special(string EmailTitle, string mailtoaddr, string emailContent)
        {
            // Hands the mail to a server page instead of SMTP: recipient, title and content are
            // URL-encoded into the query string, and rnm carries the value from
            // PubShare.GetRandom.
            var domain = Com.DataScript.Properties.SystemEnum.ServiceUrl;
            var contentstr = System.Web.HttpUtility.UrlEncode(emailContent);
            var rnm = PubShare.GetRandom();
            string url = string.Format("http://{0}/sendemail.aspx?email={1}&title={2}&cont={3}&rnm={4}", domain, System.Web.HttpUtility.UrlEncode(mailtoaddr), System.Web.HttpUtility.UrlEncode(EmailTitle), contentstr, rnm);
            // The browser is never placed on a form; it disposes itself once the page finishes
            // loading, while this method has already returned "true" without waiting for or
            // checking the page's response.
            WebBrowser browser = new WebBrowser();
            browser.DocumentCompleted += delegate { browser.Dispose(); };
            browser.Navigate(url);
            return "true";
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="from">发散人</param>
        /// <param name="to">收件人（多个地址使用逗号分隔）</param>
        /// <param name="smtpServer">发信smtp</param>
        /// <param name="password">smtp验证密码</param>
        /// <param name="subject">邮件主题</param>
        /// <param name="body">邮件正文</param>
        /// <param name="attachFilename">附件路径（使用分号分隔）</param>
        /// <param name="isEnableSsl">是否使用SSL</param>
        private static void SendEMail(string from, string to, string smtpServer, string password, string subject, string body, string attachFilename, bool isEnableSsl)
        {

            // SSL picks 587 and anything else 25; the nine-argument overload does the actual
            // sending.
            int port = 25;

            if (isEnableSsl)
            {
                port = 587;
            }
            else
            {
                port = 25;
            }
            SendEMail(from, to, smtpServer, port, password, subject, body, attachFilename, isEnableSsl);
        }

        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="from">发散人</param>
        /// <param name="to">收件人（多个地址使用逗号分隔）</param>
        /// <param name="smtpServer">发信smtp</param>
        /// <param name="port">smtp端口</param>
        /// <param name="password">smtp验证密码</param>
        /// <param name="subject">邮件主题</param>
        /// <param name="body">邮件正文</param>
        /// <param name="attachFilename">附件路径（使用分号分隔）</param>
        /// <param name="isEnableSsl">是否使用SSL</param>
        private static void SendEMail(string from, string to, string smtpServer, int port, string password, string subject, string body, string attachFilename, bool isEnableSsl)
        {
            // 收件人地址
            string[] addsTo = to.Split(',');
            // to is split on commas and each piece is parsed by MailAddress, so an empty piece,
            // e.g. from a trailing comma, throws; the credential user is the part of from before
            // its first '@', or all of it when there is none.
            string[] addsFrom = from.Split('@');
            System.Net.Mail.SmtpClient mailClient = new System.Net.Mail.SmtpClient();
            mailClient.Host = smtpServer;
            mailClient.Port = port;
            mailClient.Credentials = new System.Net.NetworkCredential(addsFrom[0], password);
            mailClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            mailClient.EnableSsl = isEnableSsl;
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            mail.From = new System.Net.Mail.MailAddress(from);
            for (int i = 0; i < addsTo.Length; i++)
            {
                //添加收件人地址
                mail.To.Add(new System.Net.Mail.MailAddress(addsTo[i]));
            }
            mail.Subject = subject;
            mail.SubjectEncoding = Encoding.UTF8;
            mail.Body = body;
            mail.BodyEncoding = Encoding.UTF8;
            mail.IsBodyHtml = false;
            mail.Priority = System.Net.Mail.MailPriority.High;

            // Unlike the recipients, empty attachment pieces are skipped, so a trailing ';' does
            // no harm.
            string[] attachs = attachFilename.Split(';');
            for (int i = 0; i < attachs.Length; i++)
            {
                if (!string.IsNullOrEmpty(attachs[i]))
                {
                    //添加邮件附件
                    System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(attachs[i], "application/octet-stream");
                    System.Net.Mime.ContentDisposition disposition = attachment.ContentDisposition;
                    //指定附件创建时间
                    disposition.CreationDate = System.IO.File.GetCreationTime(attachs[i]);
                    //指定附件修改时间
                    disposition.ModificationDate = System.IO.File.GetLastWriteTime(attachs[i]);
                    //指定附件读取时间
                    disposition.ReadDate = System.IO.File.GetLastAccessTime(attachs[i]);
                    mail.Attachments.Add(attachment);
                }
            }

            // The message is passed as user state, and the SendCompleted handler disposes message
            // and client only when the asynchronous send finishes; the handler reads neither the
            // error nor the cancel flag from the event.
            object userState = mail;
            //异步发送方式
            mailClient.SendCompleted += delegate { mail.Dispose(); mailClient.Dispose(); };
            try
            {
                // Only exceptions thrown while starting the send are caught here, logged and
                // rethrown; the method returns before delivery completes.
                mailClient.SendAsync(mail, userState);
            }
            catch (Exception ex)
            {
                CFileLog.ExceptionToLog("EmailSendServie.SendEMail() --> 邮件发送出现异常！\r\n" + ex.Message);
                throw;
            }
        }
    }
}
