/*
 * Holds one sales record as fifteen string properties, each a direct get/set over its own private
 * field. No member is computed from another: amounts and dates are stored as text exactly as
 * assigned, so any relation between them must be kept by the code that fills the object, and
 * members never set read back as null.
 */
namespace Com.TELMEBEX.AppCode.SaleRecord
{
    public class SaleRecordEntity
    {
        string _custname;
        string _levelname;
        string _mainkey;
        string _memberid;
        string _username;
        string _receivable;
        string _arrears;
        string _collections;
        string _productname;
        string _saledate;
        string _saleman;
        string _backdate;
        string _remark;
        string _seeid;
        string _regdate;
        #region Property
        /// <summary>
        /// Written in expanded brace form but behaves exactly like the one-line accessors below.
        /// </summary>
        public string Saleman
        {
            get
            {
                return _saleman;
            }
            set
            {
                _saleman = value;
            }
        }
        public string Custname
        {
            get { return _custname; }
            set { _custname = value; }
        }
        public string Levelname
        {
            get { return _levelname; }
            set { _levelname = value; }
        }
        public string Mainkey
        {
            get { return _mainkey; }
            set { _mainkey = value; }
        }
        public string Memberid
        {
            get { return _memberid; }
            set { _memberid = value; }
        }
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// Receivable, Arrears and Collections are independent strings; setting one does not update
        /// the others, so a caller recording a payment must set each itself.
        /// </summary>
        public string Receivable
        {
            get { return _receivable; }
            set { _receivable = value; }
        }
        public string Arrears
        {
            get { return _arrears; }
            set { _arrears = value; }
        }
        public string Collections
        {
            get { return _collections; }
            set { _collections = value; }
        }
        public string Productname
        {
            get { return _productname; }
            set { _productname = value; }
        }
        /// <summary>
        /// Saledate, Backdate and Regdate keep whatever date text is assigned, with no format
        /// enforced.
        /// </summary>
        public string Saledate
        {
            get { return _saledate; }
            set { _saledate = value; }
        }
        public string Backdate
        {
            get { return _backdate; }
            set { _backdate = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public string Seeid
        {
            get { return _seeid; }
            set { _seeid = value; }
        }
        public string Regdate
        {
            get { return _regdate; }
            set { _regdate = value; }
        }
        #endregion
    }
}
