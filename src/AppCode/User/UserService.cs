using System;
using System.Data;//添加引用
using System.Windows.Forms;


using Com.Server.AppCode.Rule;//添加引用
using Com.Server.AppCode.Common;
using Com.Server.AppCode.Common.SercurityLib;
using Com.DataScript.Properties;
using Com.TELMEBEX.AppCode.Common;

namespace Com.TELMEBEX.AppCode.User
{
    /// <summary>
    /// 职员操作服务对象
    /// </summary>
    public class UserService : BusinessRule
    {
        /// <summary>
		/// 用于保存全局用户
		/// </summary>
        public static UserEntity userEntity = new UserEntity();

        #region 账号基础功能

        /// <summary>
        /// 账号信息登记注册处理
        /// </summary>
        /// <returns></returns>
        public bool RegistUserInfo(UserEntity objUser)
        {
            this.Function = "KH0201";
            //转化一下密码
            if (objUser.UserPass.Length > 0)
            {
                objUser.UserPass = MD5.HashString(objUser.UserPass);
            }
            this.JsonData = ObjectToJson(objUser);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'",PubShare.Memberid) + "}";
            int nRes = this.ExecuteDatabase();
            if (nRes > 0)
            {
                return true;
            }
            else
            {
                MessageBox.Show("抱歉，账号信息设置失败！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// 是否已注册成功
        /// </summary>
        /// <returns></returns>
        public bool IsRegistUser()
        {
            this.Function = "KH0202";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}'", PubShare.Memberid) + "}";
            DataTable dt = SearchList();
            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>
        /// 用户登录安全验证
        /// </summary>
        /// <returns></returns>
        public bool UserLogin(UserEntity objUser)
        {
            this.Function = "KH0203";
            string plainPass = objUser.UserPass;
            //转化一下密码
            if (objUser.UserPass.Length > 0)
            {
                objUser.UserPass = MD5.HashString(objUser.UserPass);
            }
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','username':'{1}','userpass':'{2}'", PubShare.Memberid, objUser.UserName, objUser.UserPass) + "}";
            DataTable dt = SearchList();
            if (dt != null && dt.Rows.Count > 0)
            {
                objUser.UserPass = Base64.EncodeBase64(plainPass);
                
                PubShare.UserName = objUser.UserName;
                PubShare.SaveUserXml(objUser);

                userEntity.UserName = dt.Rows[0]["username"].ToString();
                userEntity.Email = dt.Rows[0]["email"].ToString();
                userEntity.Job = dt.Rows[0]["job"].ToString();
                userEntity.Memberid = dt.Rows[0]["memberid"].ToString();
                userEntity.Nick = dt.Rows[0]["nick"].ToString();
                userEntity.Tid = dt.Rows[0]["tid"].ToString();
                return true;
            }
            else
            {
                MessageBox.Show("抱歉，登录失败！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            
        }

        /// <summary>
        /// 更改账户信息处理
        /// </summary>
        /// <returns></returns>
        public bool UpdateUserInfo(UserEntity objUser)
        {
            this.Function = "KH0204";
            this.JsonData = ObjectToJson(objUser);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','username':'{1}'", PubShare.Memberid, PubShare.UserName) + "}";
            int nRes = this.ExecuteDatabase();
            if (nRes > 0)
            {
                userEntity.Email = objUser.Email;
                userEntity.Nick = objUser.Nick;
                MessageBox.Show("恭喜您，账号信息修改成功！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            else
            {
                MessageBox.Show("抱歉，账号信息修改失败！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns></returns>
        public bool UpdateUserPass(UserEntity objUser)
        {
            this.Function = "KH0206";
            //转化一下密码
            if (objUser.UserPass.Length > 0)
            {
                objUser.UserPass = MD5.HashString(objUser.UserPass);
            }
            this.JsonData = ObjectToJson(objUser);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','username':'{1}'", PubShare.Memberid, PubShare.UserName) + "}";
            int nRes = this.ExecuteDatabase();
            if (nRes > 0)
            {
                MessageBox.Show("恭喜您，密码修改成功！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }
            else
            {
                MessageBox.Show("抱歉，密码修改失败！", "友情提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns></returns>
        public bool UpdateUserPass(string UserName, string UserPass)
        {
            this.Function = "KH0206";
            UserEntity objUser = new UserEntity();
            objUser.UserName = UserName;
            //转化一下密码
            objUser.UserPass = MD5.HashString(UserPass);
            this.JsonData = ObjectToJson(objUser);
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','username':'{1}'", PubShare.Memberid, UserName) + "}";
            int nRes = this.ExecuteDatabase();
            return nRes > 0;
        }

        /// <summary>
        /// 读取账户信息
        /// </summary>
        /// <returns></returns>
        public UserEntity GetUserInfo()
        {
            UserEntity userinfo = new UserEntity();
            this.Function = "KH0205";
            this.JsonCondition = "{" + string.Format("'memberid':'{0}','username':'{1}'", PubShare.Memberid, PubShare.UserName) + "}";
            DataTable dt = SearchList();
            if (dt != null && dt.Rows.Count > 0)
            {
                userinfo.UserName = dt.Rows[0]["username"].ToString();
                userinfo.UserPass = dt.Rows[0]["UserPass"].ToString();
                userinfo.Job = dt.Rows[0]["Job"].ToString();
                userinfo.Email = dt.Rows[0]["Email"].ToString();
                userinfo.Nick = dt.Rows[0]["Nick"].ToString();
            }
            return userinfo;
        }

        #endregion

        #region 关于常用操作

        /// <summary>
        /// 获取帐号昵称
        /// </summary>
        /// <returns></returns>
        public string GetNick()
        {
            return base.GetInfo("nick", "t_kh_user", string.Format("username='{0}'", (PubShare.UserName ?? "").Replace("'", "''")));
        }

        /// <summary>
        /// 根据输入的邮箱地址查询出该账号名
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        public string GetUserName(string Email)
        {
            return base.GetInfo("username", "t_kh_user", string.Format("Email='{0}'", (Email ?? "").Replace("'", "''")));
        } 

        #endregion

    }
}
