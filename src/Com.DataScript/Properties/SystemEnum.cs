namespace Com.DataScript.Properties
{
    /// <summary>
    /// 系统常量：参数分组代码、默认会员、功能开关与授权服务器地址
    /// </summary>
    public class SystemEnum
    {
        /// <summary>
        /// A const is copied into every assembly that uses it, so changing it means rebuilding
        /// them; the static fields are read at run time.
        /// </summary>
        public const string Memberid = "1000";
        public static string UserName = "admin";
        public static bool isAuthor = false;
        public static bool Function_Advance_Field_Setup = true;
        // 授权与邮件服务器地址（设置项，指向本机）
        public static string ServiceUrl = "127.0.0.1";

        public const string Param_Important = "101";
        public const string Param_Base = "102";
        public const string Param_DefineList = "103";
        public const string Param_NoUseModel = "104";
        public const string Param_MainMenu = "106";
        public const string Param_SubTabItem = "107";
        public const string Param_Cust = "108";
        public const string Param_Define_Head = "2";
    }
}
