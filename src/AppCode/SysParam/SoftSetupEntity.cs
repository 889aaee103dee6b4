/*
 * Holds four string settings (a number, title, icon and local storage value) as a plain property
 * bag with no logic.
 */
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.Common;
namespace Com.TELMEBEX.AppCode.SysParam
{
    public class SoftSetupEntity
    {
        /// <summary>
        /// Each backing field stays null until its property is set; nothing validates or defaults
        /// them.
        /// </summary>
        private string _no;
        private string _title;
        private string _logo;
        private string _local;

        #region 参数信息
        /// <summary>
        /// 编号
        /// </summary>
        public string No
        {
            set { _no = value; }
            get { return _no; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public string Logo
        {
            set { _logo = value; }
            get { return _logo; }
        }
        /// <summary>
        /// 本地磁盘存储
        /// </summary>
        public string Local
        {
            set { _local = value; }
            get { return _local; }
        }
        #endregion
    }
}
