using System.Windows.Forms;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.User;

namespace Com.DataScript
{
    /// <summary>
    /// 授权检查：本地授权码或授权服务器认可后才可保存数据
    /// </summary>
    public class DefaultAuthor
    {
        public static bool EnableAuthor()
        {
            // The server check, with the user name and agent code, runs only when the local code
            // check fails.
            if (Author.CheckCode() || Author.CheckCode(PubShare.UserName, PubShare.GetSAgent_AuthorCode()))
            {
                return true;
            }
            MessageBox.Show("软件未授权或授权已过期，请联系软件供应商！", "授权提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
