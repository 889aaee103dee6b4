/*
 * Holds one static UserEntity that every UserService instance shares. The registration, login and
 * update methods ignore their arguments and return true. The getters read from that shared entity,
 * and nothing in this class fills it in.
 */
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.Auth;
using Com.Server.AppCode.Common;
using System.Data.SqlClient;
using Com.Server.AppCode.DbSql;
using System.Management;

namespace Com.TELMEBEX.AppCode.User
{
    /// <summary>
    /// UserService 的摘要说明
    /// </summary>
    public class UserService : BusinessRule
    {
        static UserEntity userEntity = new UserEntity();

        public bool RegistUserInfo(UserEntity objUser)
        {
            return true;
        }

        public bool IsRegistUser()
        {
            return true;
        }

        public bool UserLogin(UserEntity objUser)
        {
            return true;
        }

        public bool UserLogin_Http(UserEntity objUser)
        {
            return true;
        }


        public bool UserLogin_WebHttp(string res)
        {
            return true;
        }

        public bool UpdateUserInfo(UserEntity objUser)
        {
            return true;
        }

        public bool UpdateUserPass(UserEntity objUser)
        {
            return true;
        }

        public bool UpdateUserPass(string UserName, string UserPass)
        {
            return true;
        }


        public UserEntity GetUserInfo()
        {
            // Returns the shared static field, the same entity that GetNick and GetUserName read.
            return userEntity;
        }

        public string GetNick()
        {
            return userEntity.Nick;
        }

        public string GetUserName(string Email)
        {
            // Email is not used; the shared entity's UserName is returned whatever is passed.
            return userEntity.UserName;
        }
    }
}
