/*
 * Carries one notice record as nine string properties, each a plain get/set over a private field.
 * Nothing is checked or converted, so unset members stay null and the date range is kept as
 * whatever text the caller supplies.
 */
namespace Com.TELMEBEX.AppCode.Notice
{
    public class NoticeEntity
    {
        string _tid;
        string _mainkey;
        string _username;
        string _memberid;
        string _noticecontent;
        string _begdate;
        string _enddate;
        string _seeid;
        string _bymodo;
        #region Property
        public string Tid
        {
            get { return _tid; }
            set { _tid = value; }
        }
        public string Mainkey
        {
            get { return _mainkey; }
            set { _mainkey = value; }
        }
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        public string Memberid
        {
            get {return _memberid;}
            set {_memberid = value;}
        }
        public string Noticecontent
        {
            get {return _noticecontent;}
            set {_noticecontent = value;}
        }
        /// <summary>
        /// Begdate and Enddate are both free text; the class neither parses them nor checks that
        /// the start comes before the end.
        /// </summary>
        public string Begdate
        {
            get { return _begdate; }
            set { _begdate = value; }
        }
        public string Enddate
        {
            get { return _enddate; }
            set { _enddate = value; }
        }
        public string Seeid
        {
            get { return _seeid; }
            set { _seeid = value; }
        }
        public string Bymodo
        {
            get { return _bymodo; }
            set { _bymodo = value; }
        }
        #endregion
    }
}
