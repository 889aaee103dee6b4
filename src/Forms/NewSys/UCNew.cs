namespace Com.TELMEBEX.Forms.NewSys
{
    /// <summary>
    /// 模块资料列表控件（本源码中只有其共享变量）
    /// </summary>
    public class UCNew
    {
        /// <summary>
        /// These are static, so every caller shares one value.
        /// </summary>
        public static double allPages = 0;
        public static bool isAdmin = false;
    }
}
