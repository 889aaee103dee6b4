/*
 * Holds one record of supplementary column values as plain string properties, each backed by a
 * private field with no validation or conversion, so unset values read back as null.
 */
namespace Com.TELMEBEX.AppCode.Customer
{
    /// <summary>
    /// 补充列实体类
    /// </summary>
    public class AdditionalEntity
    {
        string _additionalid;
        string _warrantyno;
        string _safetype;
        string _safemoney;
        string _sfiles;
        #region Property
        public string Sfiles
        {
            get {return _sfiles;}
            set {_sfiles = value;}
        }
        public string AdditionalId
        {
            get { return _additionalid; }
            set { _additionalid = value; }
        }
        public string Warrantyno
        {
            get { return _warrantyno; }
            set { _warrantyno = value; }
        }
        public string Safetype
        {
            get { return _safetype; }
            set { _safetype = value; }
        }
        /// <summary>
        /// Stored as text like every other field here, so callers must parse it before doing
        /// arithmetic.
        /// </summary>
        public string Safemoney
        {
            get { return _safemoney; }
            set { _safemoney = value; }
        }
        #endregion
    }
}
