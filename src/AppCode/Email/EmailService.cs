/*
 * Saves and reads the current member's mail server settings through the inherited business rule,
 * using KH0104 to save and KH0105 to query by member and user name. SearchEmail maps the first
 * result row to an EmailEntity, while SearchEmailList returns the raw table for callers such as
 * EmailSendService.
 */
using Com.TELMEBEX.AppCode.Common;
using System.Data;
using System.Windows.Forms;

namespace Com.TELMEBEX.AppCode.Email
{
    public class EmailService: Com.Server.AppCode.Rule.BusinessRule
    {
        /// <summary>
        /// Stamps member, user name and Flag "0" onto the caller's entity, saves it keyed by member
        /// and mail user, shows a success or failure box and returns whether any row was affected.
        /// </summary>
        public bool SaveEmailInfo(EmailEntity objEmail)
        {
            Function = "KH0104";
            objEmail.Memberid = PubShare.Memberid;
            objEmail.Username = PubShare.UserName;
            objEmail.Flag = "0";

            base.JsonData = base.ObjectToJson(objEmail);
            base.JsonCondition = "{" + string.Format("'memberid':'{0}','emailuser':'{1}'", PubShare.Memberid, objEmail.EmailUser) + "}";

            int iCount = base.ExecuteDatabase();
            if (iCount > 0)
            {
                MessageBox.Show("恭喜您，邮箱设置成功！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("抱歉，邮箱设置失败！", "信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return iCount > 0;
        }


        public EmailEntity SearchEmail()
        {
            EmailEntity email=new EmailEntity();
            Function = "KH0105";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','username':'{1}'", PubShare.Memberid, PubShare.UserName) + "}";

            DataTable dt = SearchList();
            if (dt != null&&dt.Rows.Count>0)
            {
                email.EmailUser = dt.Rows[0]["emailuser"].ToString();
                email.EmailPwd = dt.Rows[0]["emailpwd"].ToString();
                email.EmailSmtp = dt.Rows[0]["emailsmtp"].ToString();
            }
            else
            {
                // No table or no rows gives null rather than an empty entity, so callers must
                // check for null; only the first row is read.
                email = null;
            }
            return email;
        }

        public DataTable SearchEmailList()
        {
            Function = "KH0105";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','username':'{1}'", PubShare.Memberid, PubShare.UserName) + "}";


            DataTable dt = SearchList();
            return dt;
        }


    }
}
