/*
 * Holds one member's email account settings as plain strings: the short-message user name, system
 * member ID, mail login, password, SMTP server and a flag. The fields are only stored and
 * returned.
 */
namespace Com.TELMEBEX.AppCode.Email
{
    /// <summary>
    /// 注册Email短信实体类
    /// </summary>
    public class EmailEntity
    {
        /// <summary>
        /// Email短信用户
        /// </summary>
        private string username;
        /// <summary>
        /// 系统用户ID
        /// </summary>
        private string memberid;
        /// <summary>
        /// Email用户
        /// </summary>
        private string email_user;
        /// <summary>
        /// Email密码
        /// </summary>
        private string email_pwd;
        /// <summary>
        /// Email邮箱
        /// </summary>
        private string email_smtp;
        /// <summary>
        /// 标志
        /// </summary>
        private string flag;

        /// <summary>
        /// Each of the six properties reads and writes its field directly, with no checks.
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        public string Memberid
        {
            get { return memberid; }
            set { memberid = value; }
        }
        public string EmailUser
        {
            get { return email_user; }
            set { email_user = value; }
        }
        /// <summary>
        /// The password is kept as the string it was given.
        /// </summary>
        public string EmailPwd
        {
            get { return email_pwd; }
            set { email_pwd = value; }
        }
        public string EmailSmtp
        {
            get { return email_smtp; }
            set { email_smtp = value; }
        }
        public string Flag
        {
            get { return flag; }
            set { flag = value; }
        }
    }
}
