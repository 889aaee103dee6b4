/*
 * Pairs a display text with a URL string in two plain properties; neither is validated, and both
 * stay null until assigned.
 */
namespace Com.TELMEBEX.AppCode.SysParam
{
    /// <summary>
    /// 菜单实体
    /// </summary>
    public class GGEntity
    {
        string _ggText;
        string _ggUrl;
        #region Property
        public string GgText
        {
            get { return _ggText; }
            set { _ggText = value; }
        }
        public string GgUrl
        {
            get { return _ggUrl; }
            set { _ggUrl = value; }
        }
        #endregion
    }
}
