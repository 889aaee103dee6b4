namespace Com.TELMEBEX.AppCode.SysParam
{
    public class SysParamEntity
    {
        private string _TID;
        public string TID
        {
            get { return _TID; }
            set { _TID = value; }
        }

        private string _PARAMGROUP;
        public string PARAMGROUP
        {
            get { return _PARAMGROUP; }
            set { _PARAMGROUP = value; }
        }

        private string _MEMBERID;
        public string MEMBERID
        {
            get { return _MEMBERID; }
            set { _MEMBERID = value; }
        }

        private string _PARAMNAME;
        public string PARAMNAME
        {
            get { return _PARAMNAME; }
            set { _PARAMNAME = value; }
        }

        private string _PARAMVALUE;
        public string PARAMVALUE
        {
            get { return _PARAMVALUE; }
            set { _PARAMVALUE = value; }
        }

        private string _REMARK;
        public string REMARK
        {
            get { return _REMARK; }
            set { _REMARK = value; }
        }

    }
}
