/*
 * Holds one record of five string properties, each a plain get/set over a private field with no
 * checks, so members read back exactly as assigned, or null if never set.
 */
namespace Com.TELMEBEX.AppCode.SeeCustomer
{
    public class SeeCustomerEntity
    {
        string _realname;
        string _seeid;
        string _thing;
        string _seedate;
        string _mainkey;
        #region Property
        public string Realname
        {
            get {return _realname;}
            set {_realname = value;}
        }
        public string Seeid
        {
            get {return _seeid;}
            set {_seeid = value;}
        }
        public string Thing
        {
            get { return _thing; }
            set { _thing = value; }
        }
        /// <summary>
        /// Kept as text; no date format is enforced.
        /// </summary>
        public string Seedate
        {
            get { return _seedate; }
            set { _seedate = value; }
        }
        public string Mainkey
        {
            get { return _mainkey; }
            set { _mainkey = value; }
        }
        #endregion
    }
}
