/*
 * Holds one text-message record as properties over private fields, with no logic beyond get and
 * set. Every member is a string except SENDDATE, a DateTime, so it behaves differently when never
 * assigned: it reads as DateTime.MinValue rather than null.
 */
using System;

namespace Com.TELMEBEX.AppCode.Sms
{
    /// <summary>
    /// 短信实体类
    /// </summary>
    public class SmsEntity
    {
        private string _TID;
        private string _MEMBERID;
        private string _SMSCONTENT;
        private string _USERNAME;
        private string _SMSFROM;
        private string _SENDMOBILE;
        private string _RECEIVEMOBILE;
        private string _RECEIVELIST;
        /// <summary>
        /// As a value type this field starts at DateTime.MinValue, so callers cannot test it
        /// against null to detect an unset send time.
        /// </summary>
        private DateTime _SENDDATE;
        private string _SENDSTATIC;

        public string TID
        {
            get { return _TID; }
            set { _TID = value; }
        }
        public string MEMBERID
        {
            get { return _MEMBERID; }
            set { _MEMBERID = value; }
        }
        public string SMSCONTENT
        {
            get { return _SMSCONTENT; }
            set { _SMSCONTENT = value; }
        }
        public string USERNAME
        {
            get { return _USERNAME; }
            set { _USERNAME = value; }
        }
        public string SMSFROM
        {
            get { return _SMSFROM; }
            set { _SMSFROM = value; }
        }
        public string SENDMOBILE
        {
            get { return _SENDMOBILE; }
            set { _SENDMOBILE = value; }
        }
        public string RECEIVEMOBILE
        {
            get { return _RECEIVEMOBILE; }
            set { _RECEIVEMOBILE = value; }
        }
        /// <summary>
        /// RECEIVELIST is a single string next to RECEIVEMOBILE; the class imposes no separator or
        /// format on it.
        /// </summary>
        public string RECEIVELIST
        {
            get { return _RECEIVELIST; }
            set { _RECEIVELIST = value; }
        }
        public DateTime SENDDATE
        {
            get { return _SENDDATE; }
            set { _SENDDATE = value; }
        }
        public string SENDSTATIC
        {
            get { return _SENDSTATIC; }
            set { _SENDSTATIC = value; }
        }
    }
}
