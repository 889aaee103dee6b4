using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.Email;
using Xunit;

namespace TELMEBEX.Tests
{
    /// <summary>
    /// These tests share the database rebuilt by TestSupport.FreshDatabase and the static
    /// PubShare.UserName. Every test goes through WithUser, which resets both.
    /// </summary>
    public class EmailTests
    {
        /// <summary>
        /// A tiny SMTP server on 127.0.0.1:25 (the port SmtpClient uses): takes one session, offers
        /// AUTH LOGIN, and keeps the login, the RCPT TO addresses and the message text. With
        /// refuse set it answers MAIL FROM with 550.
        /// </summary>
        private class SmtpCatcher : IDisposable
        {
            public string User, Password, Data;
            public List<string> Rcpt = new List<string>();
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            private readonly Thread thread;

            public SmtpCatcher(bool refuse = false)
            {
                // Listening starts before the constructor returns, so SendMail called right
                // afterwards finds port 25 open. Only the accept waits on the thread.
                listener.Start();
                // The thread is a background thread, so a catcher that never gets a connection
                // does not keep the test process alive.
                thread = new Thread(() => Serve(refuse)) { IsBackground = true };
                thread.Start();
            }

            private void Serve(bool refuse)
            {
                try
                {
                    // Only one session is accepted. A second connection to the same catcher is
                    // never served.
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (NetworkStream s = client.GetStream())
                    {
                        StreamReader r = new StreamReader(s, Encoding.ASCII);
                        StreamWriter w = new StreamWriter(s, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        w.WriteLine("220 localhost");
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            string cmd = line.ToUpperInvariant();
                            if (cmd.StartsWith("EHLO")) w.WriteLine("250-localhost\r\n250 AUTH LOGIN");
                            else if (cmd.StartsWith("AUTH LOGIN"))
                            {
                                // Each of the two 334 prompts is followed by one base64 line from
                                // the client, read as UTF-8.
                                w.WriteLine("334 VXNlcm5hbWU6");
                                User = Encoding.UTF8.GetString(Convert.FromBase64String(r.ReadLine()));
                                w.WriteLine("334 UGFzc3dvcmQ6");
                                Password = Encoding.UTF8.GetString(Convert.FromBase64String(r.ReadLine()));
                                w.WriteLine("235 ok");
                            }
                            else if (cmd.StartsWith("MAIL FROM")) w.WriteLine(refuse ? "550 refused" : "250 ok");
                            else if (cmd.StartsWith("RCPT TO")) { Rcpt.Add(line.Substring(8).Trim('<', '>', ' ')); w.WriteLine("250 ok"); }
                            else if (cmd == "DATA")
                            {
                                w.WriteLine("354 go");
                                StringBuilder sb = new StringBuilder();
                                while ((line = r.ReadLine()) != null && line != ".") sb.Append(line).Append("\r\n");
                                Data = sb.ToString();
                                w.WriteLine("250 ok");
                            }
                            else if (cmd == "QUIT") { w.WriteLine("221 bye"); break; }
                            else w.WriteLine("250 ok");
                        }
                    }
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                // Stop comes before Join so a thread still blocked in accept is released. Join
                // then waits at most 2 s.
                listener.Stop();
                thread.Join(2000);
            }
        }

        /// <summary>
        /// The user is set before the action and restored in finally, even when an assertion fails.
        /// </summary>
        private static void WithUser(string user, Action action)
        {
            string old = PubShare.UserName;
            PubShare.UserName = user;
            try { TestSupport.FreshDatabase(); action(); }
            finally { PubShare.UserName = old; }
        }

        private static void SaveAccount(string pwd)
        {
            // SaveEmailInfo shows a message box. The box is answered OK, and exactly one success
            // text must have been shown.
            List<string> shown = TestSupport.AnswerMessageBoxes("OK", () => Assert.True(new EmailService().SaveEmailInfo(
                new EmailEntity { EmailUser = "sales@shop.example", EmailPwd = pwd, EmailSmtp = "127.0.0.1" })));
            Assert.Equal(new[] { "恭喜您，邮箱设置成功！" }, shown);
        }

        [Fact]
        public void MailAccountIsSavedAndReadBack()
        {
            WithUser("张三", () =>
            {
                SaveAccount("secret");
                SaveAccount("secret2");   // the same address saved again replaces its row
                EmailEntity read = new EmailService().SearchEmail();
                Assert.Equal("sales@shop.example", read.EmailUser);
                Assert.Equal("secret2", read.EmailPwd);
                Assert.Equal("127.0.0.1", read.EmailSmtp);
                Assert.Single(new EmailService().SearchEmailList().Rows);
                PubShare.UserName = "李四";   // read by the user who saved it
                Assert.Null(new EmailService().SearchEmail());
            });
        }

        [Fact]
        public void SentMailIsRecordedListedSearchedShownAndDeleted()
        {
            WithUser("张三", () =>
            {
                EmailSendService svc = new EmailSendService();
                for (int i = 1; i <= 10; i++)
                    Assert.True(svc.AddEmail(new EmailSendEntity { SendObject = "c" + i + "@to.example", CCObject = "boss@shop.example",
                        EmailTitle = "报价" + i, EmailContent = "内容" + i, Accessory = "/tmp/a" + i + ".xls" }));
                // Paging reads the static WinControl.page, which is put back to 1 for later calls.
                // Page 2 holding only 报价2 and 报价1, newest first, means 8 rows per page: 报价10 to
                // 报价3 fill page 1.
                WinControl.page = 2;
                DataTable page2 = svc.GetEmailList(1);
                WinControl.page = 1;
                Assert.Equal(new[] { "报价2", "报价1" }, page2.Rows.Cast<DataRow>().Select(r => r["emailtitle"].ToString()));   // newest first
                // The paged call sets recordCount to the full total, not the page size.
                Assert.Equal(10, WinControl.recordCount);
                Assert.Equal(10, svc.GetEmailList(0).Rows.Count);

                // The search takes a raw SQL condition.
                DataTable found = svc.GetEmailListSearch("emailtitle='报价7'", 0);
                Assert.Single(found.Rows);
                string tid = found.Rows[0]["tid"].ToString();
                DataRow row = svc.GetEmailListInfo(tid).Rows[0];
                Assert.Equal("c7@to.example", row["sendobject"]);
                Assert.Equal("boss@shop.example", row["ccobject"]);
                Assert.Equal("内容7", row["emailcontent"]);
                Assert.Equal("/tmp/a7.xls", row["accessory"]);
                Assert.Equal("张三", row["username"]);

                Assert.True(svc.DelEmail("tid=" + tid));
                Assert.Empty(svc.GetEmailListInfo(tid).Rows);
                Assert.Equal(9, svc.GetEmailList(0).Rows.Count);
            });
        }

        [Fact]
        public void SendMailGoesThroughTheSavedServer()
        {
            WithUser("张三", () =>
            {
                SaveAccount("pw１");   // a full-width digit is sent as half-width
                string file = Path.Combine(Path.GetTempPath(), "报价单.txt");
                File.WriteAllText(file, "price list");
                // The trailing ";" leaves an empty last entry in the attachment list.
                EmailSendEntity mail = new EmailSendEntity { CCObject = "boss@shop.example", EmailTitle = "报价单", EmailContent = "您好，附件是报价单。", Accessory = file + ";" };
                mail.MailTo.Add("a@to.example");
                // The empty address is skipped: only a@ and b@ reach RCPT TO and the To header.
                mail.MailTo.Add("");
                mail.MailTo.Add("b@to.example");
                SmtpCatcher smtp = new SmtpCatcher();
                // Disposing joins the server thread, so the fields read below are complete.
                using (smtp) Assert.Equal("true", EmailSendService.SendMail(mail));

                // The SMTP login is the part of EmailUser before "@".
                Assert.Equal("sales", smtp.User);
                Assert.Equal("pw1", smtp.Password);
                // The To addresses are sent first and the CC address last.
                Assert.Equal(new[] { "a@to.example", "b@to.example", "boss@shop.example" }, smtp.Rcpt);
                Assert.Contains("From: sales@shop.example\r\n", smtp.Data);
                Assert.Contains("To: a@to.example, b@to.example\r\n", smtp.Data);
                Assert.DoesNotContain("boss@", smtp.Data);   // blind copy
                Assert.Contains("Subject: =?utf-8?Q?=E6=8A=A5=E4=BB=B7=E5=8D=95?=", smtp.Data);
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("price list")), smtp.Data);
                Assert.Contains("filename=\"=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("报价单.txt")) + "?=\"", smtp.Data);
                // The body is base64 of the UTF-8 preamble followed by the text bytes.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes("您好，附件是报价单。")).ToArray()), smtp.Data);
            });
        }

        [Fact]
        public void SendMailWithoutSettingsOrToARefusingServerSaysSo()
        {
            WithUser("张三", () =>
            {
                EmailSendEntity mail = new EmailSendEntity { EmailTitle = "t", EmailContent = "c" };
                mail.MailTo.Add("a@to.example");
                // The "unset" sentinel lets the null below prove that SendMail returned null.
                string result = "unset";
                List<string> shown = TestSupport.AnswerMessageBoxes("OK", () => result = EmailSendService.SendMail(mail));
                Assert.Null(result);
                Assert.Equal(new[] { "邮箱服务器未配置，请配置后再发送！" }, shown);

                SaveAccount("pw");
                using (new SmtpCatcher(refuse: true))
                    shown = TestSupport.AnswerMessageBoxes("OK", () => result = EmailSendService.SendMail(mail));
                Assert.Equal("false", result);
                // StartsWith is used because more text follows the fixed message.
                Assert.StartsWith("您的邮箱设置错误，请重新设置!", Assert.Single(shown));
            });
        }
    }
}
