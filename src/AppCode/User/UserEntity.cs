namespace Com.TELMEBEX.AppCode.User
{
    /// <summary>
    /// 职员对象
    /// </summary>
    public class UserEntity
    {
        private string _Tid;
        public string Tid
        {
            get { return _Tid; }
            set { _Tid = value; }
        }
        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private string _UserPass;
        public string UserPass
        {
            get { return _UserPass; }
            set { _UserPass = value; }
        }
        private string _Job;
        public string Job
        {
            get { return _Job; }
            set { _Job = value; }
        }
        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        private string _Nick;
        public string Nick
        {
            get { return _Nick; }
            set { _Nick = value; }
        }
        private string _Memberid;
        public string Memberid
        {
            get { return _Memberid; }
            set { _Memberid = value; }
        }

        private string _authorcode;
        public string Authorcode
        {
            get { return _authorcode; }
            set { _authorcode = value; }
        }

    }
}
