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
        /// Starts as an empty list, so recipients can be added to a new instance; the setter may
        /// replace it with null. ArrayList does not enforce an element type.
        /// </summary>
        private ArrayList mailTo = new ArrayList();
        private string memberid;
        /// <summary>
        /// The My... fields back SendObject, CCObject, EmailTitle and EmailContent; the field names
        /// do not match the property names.
        /// </summary>
        private string MySendObject;
        private string MyCCObject;
        private string MyTitle;
        private string username;
        private string accessory;
        private string My_Mail_Content;
        /// <summary>
        /// sendTime backs SendDate. Both dates stay DateTime.MinValue until set, since DateTime
        /// cannot be null.
        /// </summary>
        private DateTime sendTime;
        private string sendFlag;
        private DateTime gdate;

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
            get { return MySendObject; }
            set { MySendObject = value; }
        }
        public string EmailTitle
        {
            get { return MyTitle; }
            set { MyTitle = value; }
        }
        public string CCObject
        {
            get { return MyCCObject; }
            set { MyCCObject = value; }
        }
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        public string EmailContent
        {
            get { return My_Mail_Content; }
            set { My_Mail_Content = value; }
        }
        public DateTime SendDate
        {
            get { return sendTime; }
            set { sendTime = value; }
        }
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
        public string Accessory
        {
            get { return accessory; }
            set { accessory = value; }
        }
    }
}
