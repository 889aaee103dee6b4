using System;
using System.Windows.Forms;
using Com.DataScript.Properties;
using Com.TELMEBEX.AppCode.Common;
using Com.Server.AppCode.Common;
using Com.SAgent;


namespace Com.TELMEBEX.AppCode.User
{
    /// <summary>
    /// 授权操作对象
    /// </summary>
    public class Author
    {
        #region 共有_变量

        /// <summary>
        /// 用于保存当前的授权码类型
        /// </summary>
        public static string satype = "试用";

        #endregion

        #region 共有_方法

        /// <summary>
        /// 检查本地授权码是否可用
        /// </summary>
        /// <returns></returns>
        public static bool CheckCode()
        {
            return false;
        }

        #endregion

        #region 授权码解析后转为时间进行比较

        /// <summary>
        /// 授权码解析后转为时间进行比较
        /// </summary>
        /// <param name="AuthorCode"></param>
        /// <returns></returns>
        public static bool Analysis_AuthorCode(string AuthorCode)
        {
            AuthorCode = AuthorCode.Replace(Com.SAgent.AuthorCode.headCode, "");
            if (AuthorCode != null && AuthorCode.Length > 0)
            {
                string sainfo = Com.SAgent.AuthorCode.GetSAInfo(AuthorCode);
                string sadate = sainfo.ToLower().Replace("satype:2,sdate:", "").Replace("satype:1,sdate:", "").Replace("satype:0,sdate:", "");
                if (sainfo.ToLower().Contains("satype:2")) //正式
                {
                    satype = "正式";
                    return true;
                }
                else if (sainfo.ToLower().Contains("satype:1")) //授权一年
                {
                    satype = "授权一年";
                }
                else //试用
                {
                    satype = "试用";
                }
                int tt = DateTime.Parse(sadate) >= DateTime.Now.Date ? 1 : -1;
                int dd = PubShare.DateDiff(DateTime.Parse(sadate).Date, DateTime.Now.Date, "D");
                if ((tt >= 0) && (dd > 0) && (dd < 3))
                {
                    MessageBox.Show("本系统还可使用 " + dd.ToString() + " 天，超过限制日期将不可使用，请及时续费！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return tt >= 0;
            }
            else
            {
                return false;//授权码检查出问题
            }
        } 

        #endregion

        #region 检查授权服务器授权码

        /// <summary>
        /// 检查远程授权服务器授权码
        /// </summary>
        /// <returns></returns>
        public static bool CheckCode(string username, string AuthorCode)
        {
            //设置请求URL
            string strUrl = "http://{0}/CheckAuthorCode.aspx?uname={1}&code={2}&rnm={3}";
            //下载更新文件的URL
            string strURL = string.Format(strUrl, SystemEnum.ServiceUrl, username, AuthorCode, PubShare.GetRandom());
            //从远程服务器获取授权码状态
            string res = WebHttpOperator.WebClientForDownload(strURL);
            if (res.Equals("exists"))
            {
                return Analysis_AuthorCode(AuthorCode);
            }
            else
            {
                return false;
            }
        } 

        #endregion

        #region 获取授权码

        /// <summary>
        /// 获取授权码
        /// </summary>
        /// <returns></returns>
        public static string GetAuthorCode(string username)
        {
            string strUrl = string.Format("http://{0}/GetAuthorCode.aspx?uname={1}&rnm={2}", SystemEnum.ServiceUrl, username, PubShare.GetRandom());
            //从远程服务器获取授权码状态
            string res = WebHttpOperator.WebClientForDownload(strUrl);
            return res;
        } 

        #endregion

    }
}
