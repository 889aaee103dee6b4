using System;
using System.Text;

namespace Com.TELMEBEX.AppCode.Common
{
    public class Base64
    {
        public static string EncodeBase64(string input)
        {
            // A null input is treated as empty and yields an empty string; text is encoded as
            // UTF-8 bytes.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(input ?? ""));
        }

        public static string DecodeBase64(string input)
        {
            // Input must be valid Base64 of UTF-8 text, otherwise Convert throws FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(input ?? ""));
        }
    }
}
