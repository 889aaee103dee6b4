using System.Text;

namespace Com.Server.AppCode.Common.SercurityLib
{
    public class MD5
    {
        /// <summary>
        /// 字符串的 MD5 摘要（32 位小写十六进制）
        /// </summary>
        public static string HashString(string input)
        {
            // Fully qualified because this class is also named MD5; the text is hashed as UTF-8,
            // and null input throws.
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
