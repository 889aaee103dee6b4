/*
 * Holds the data for one email send: recipients, sender, CC, title, content, attachment, member,
 * user name, two dates and a send flag. Every property passes its field straight through, with no
 * validation.
 */
using System;
using System.Collections;

namespace Com.TELMEBEX.AppCode.Email
{
    /// <summary>
    /// 注册Email短信发送实体类
    /// </summary>
    public class EmailSendEntity
    {
        /// <summary>
        /// Starts as an empty list, so MailTo is non-null until a caller assigns another value,
        /// which may be null.
        /// </summary>
        private ArrayList mailTo = new ArrayList();
        private string memberid;
        private string sendObject;
        private string ccObject;
        private string emailTitle;
        private string username;
        private string accessory;
        private string emailContent;
        /// <summary>
        /// Both dates stay DateTime.MinValue until set, since DateTime
        /// cannot be null.
        /// </summary>
        private DateTime sendDate;
        private string sendFlag;
        private DateTime gdate;

        /// <summary>
        /// The getter returns the same list object, so items a caller adds change this entity.
        /// ArrayList holds any object, so the element type is not enforced.
        /// </summary>
        public ArrayList MailTo
        {
            get { return mailTo; }
            set { mailTo = value; }
        }
        public string Memberid
        {
            get { return memberid; }
            set { memberid = value; }
        }
        public string SendObject
        {
            get { return sendObject; }
            set { sendObject = value; }
        }
        public string EmailTitle
        {
            get { return emailTitle; }
            set { emailTitle = value; }
        }
        public string CCObject
        {
            get { return ccObject; }
            set { ccObject = value; }
        }
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        public string EmailContent
        {
            get { return emailContent; }
            set { emailContent = value; }
        }
        public DateTime SendDate
        {
            get { return sendDate; }
            set { sendDate = value; }
        }
        /// <summary>
        /// A free-form string; its values are not checked here.
        /// </summary>
        public string SendFlag
        {
            get { return sendFlag; }
            set { sendFlag = value; }
        }
        public DateTime GDate
        {
            get { return gdate; }
            set { gdate = value; }
        }
        /// <summary>
        /// A single string, not a list.
        /// </summary>
        public string Accessory
        {
            get { return accessory; }
            set { accessory = value; }
        }
    }
}
