// Stand-in for the licence agent Com.SAgent.AuthorCode (outside code, not served by any registry).
// It decodes no licence code: every code reads as a trial that has already expired, so the
// licence check always refuses.
using System;

namespace Com.SAgent
{
    public class AuthorCode
    {
        /// <summary>授权码前缀</summary>
        public static string headCode = "SA";

        /// <summary>授权码的类型与到期日（satype:N,sdate:日期）</summary>
        public static string GetSAInfo(string authorCode)
        {
            return "satype:0,sdate:" + DateTime.MinValue.ToString("yyyy-MM-dd");
        }
    }
}
