using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace Com.TELMEBEX.AppCode.Common
{
    /// <summary>
    /// 共享变量
    /// </summary>
    public class PubShare
    {
        /// <summary>
        /// Process-wide default kept as a public static field so any form can read or change it.
        /// </summary>
        public static string dtable = "t_kh_cf";
        /// <summary>
        /// Copied once from SystemEnum when the class is first used, so later changes to that
        /// setting do not reach this field.
        /// </summary>
        public static string Memberid = Com.DataScript.Properties.SystemEnum.Memberid;
        public static string UserName = "";//默认用户名
        public static string SoftText = "";
        /// <summary>
        /// Empty until set; every save method joins it with a path starting with "/", so empty
        /// leaves "/config.xml" as given.
        /// </summary>
        public static string AppPath = ""; //程序路径共享变量
        public static string ServiceUrl = Com.DataScript.Properties.SystemEnum.ServiceUrl;
 
        public static string GetSName()
        {
            XmlRule xr = new XmlRule("/config.xml");
            // The raw node value is also cached in SoftText, even when the return below turns it
            // into "".
            string sResult = SoftText = xr.getXmlNodeValue("Config/SoftText");
            // Values of zero or one character count as unset and come back as "", so "X" returns
            // "" while "AB" returns "AB".
            return  String.IsNullOrEmpty(sResult) || sResult.Length <= 1 ? "" : sResult;
        }

        public static String GetPCCode()
        {
            XmlRule xr = new XmlRule("/config.xml");
            // Uses the same one-character cutoff as GetSName, so a stored single character reads
            // back as empty.
            string sResult = xr.getXmlNodeValue("Config/PCCode");
            return String.IsNullOrEmpty(sResult) || sResult.Length <= 1 ? "" : sResult;
        }

        public static void SavePCCode(string PCCode)
        {
            // Writes to the Config/PCCode node that GetPCCode reads back.
            SaveConfigXml("PCCode", PCCode);
        }

        //初始化系统参数,如果有新增SQL语句,可以在这里加载新内容
        public static void InitParaAndSqlTemp()
        {
            Com.Server.AppCode.Rule.SqlTempRule.InitialSqlTemp();
        }

        /// <summary>
        /// 打开各种文件
        /// </summary>
        /// <param name="filename"></param>
        public static void openFile(string filename)
        {
            try
            {
                // Process.Start hands the name to the shell, so a document opens in whatever
                // program is registered for its extension.
                System.Diagnostics.Process.Start(filename);//打开程序
            }
            catch (Exception ex)
            {
                // Failures are reported to the user rather than rethrown, so callers never see the
                // exception.
                MessageBox.Show("出错了！" + ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public static void openUrl(string sUrl)
        {
            try
            {
                System.Diagnostics.Process.Start(sUrl); //You've now launched the Web site in the default Web browser.
            }
            catch (System.Exception)
            {
                // Unlike openFile, a failed launch is dropped without any message.
                return;
            }
        }

    
        /// <summary>
        /// 获取系统configxml对应节点的值
        /// </summary>
        /// <param name="Node"></param>
        /// <returns></returns>
        public static string GetConfig(string Node)
        {
            string result = "";
            XmlRule xmltowoxin = new XmlRule("/config.xml");
            // Node is a full path such as "Config/SoftText", and the value is returned untrimmed
            // with no short-value cutoff.
            result = xmltowoxin.getXmlNodeValue(Node);
            xmltowoxin = null;
            return result;
        }

        /// <summary>
        /// 保存系统configxml对应节点的值
        /// </summary>
        /// <param name="Node"></param>
        /// <value></value>
        private static void SaveConfigXml(string Node, string value)
        {
            string path = "/config.xml";
            XmlOperator xtw = new XmlOperator(AppPath + path);
            // Node is a bare name, prefixed here with "Config/", so callers pass "PCCode", not
            // "Config/PCCode".
            xtw.SetXmlNodeValue("Config/" + Node, value);
            // Saves the whole document to disk on every call, so each setting change is one file
            // write.
            xtw.SaveXmlDocument();
            xtw = null;
        }


        /// <summary>
        /// 获取系统configxml对应节点的值
        /// </summary>
        /// <param name="Node"></param>
        /// <returns></returns>
        public static string GetUserConfig(string Node)
        {
            string result = "";
            // Reads from user.config rather than config.xml, with Node given as the full path.
            XmlRule xmltowoxin = new XmlRule("/user.config");
            result = xmltowoxin.getXmlNodeValue(Node);
            xmltowoxin = null;
            return result;
        }

        /// <summary>
        /// 保存系统configxml对应节点的值
        /// </summary>
        public static void SaveUserXml(Com.TELMEBEX.AppCode.User.UserEntity objUser)
        {
            string path = "/user.config";
            XmlOperator xtw = new XmlOperator(AppPath + path);
            xtw.SetXmlNodeValue("Config/user/username",objUser.UserName);
            xtw.SetXmlNodeValue("Config/user/userpass", objUser.UserPass);
            // The entity's Tid is stored under the "forget" node.
            xtw.SetXmlNodeValue("Config/user/forget", objUser.Tid);
            xtw.SaveXmlDocument();
            xtw = null;
        }

        public static void SaveUsersXml(string objUser)
        {
            string path = "/user.config";
            XmlOperator xtw = new XmlOperator(AppPath + path);
            // Writes only the checkedvalue node and leaves the stored name and password as they
            // are.
            xtw.SetXmlNodeValue("Config/user/checkedvalue", objUser);
            xtw.SaveXmlDocument();
            xtw = null;
        }


        public static string GetSAgent_AuthorCode()
        {
            XmlRule xr = new XmlRule("/config.xml");
            string sResult = xr.getXmlNodeValue("Config/SAAuthorCode");
            return String.IsNullOrEmpty(sResult) || sResult.Length <= 1 ? "" : sResult;
        }

        public static void SaveSAgent_AuthorCode(string SAAuthorCode)
        {
            SaveConfigXml("SAAuthorCode", SAAuthorCode);
        }


        /// 过滤脚本代码
        public static string FilterCode(string input)
        {
            // Swaps ASCII comma, semicolon and quote marks for their full-width or Chinese forms,
            // so "a,b" becomes "a，b"; a null input throws.
            return input.Replace(",", "，")
                .Replace(";", "；")
                .Replace("\"", "“")
                .Replace("'", "‘");
        }

        public static string CheckMoney(string txtMoney)
        {
            // A null argument throws inside ToDBC, since this call runs before the try.
            txtMoney = ToDBC(txtMoney);
            try
            {
                // Dots are removed before the number check, so "12.5" is tested as "125".
                if (!String.IsNullOrEmpty(txtMoney) && (txtMoney.Length > 0) && IsNumeric(txtMoney.Replace(".", "")))
                {
                    txtMoney = ToDBC(txtMoney);
                    if (txtMoney.IndexOf(".") >= 0)
                        txtMoney = (txtMoney + "0000").Substring(0, txtMoney.IndexOf(".") + 3);
                    else
                        txtMoney = txtMoney + ".00";
                }
                else
                {
                    // Text that is not numeric, such as "abc", comes back as "".
                    txtMoney = "";
                }
            }
            catch { }
            return txtMoney;
        }


        private static void SaveAuthorizateCode(string value)
        {
            SaveConfigXml("AuthorizateCode", value);
        }

        public static void SaveDataFileName(string DataFileName)
        {
            SaveConfigXml("DataFileName", DataFileName);
        }

        public static void SaveShowFromKnown(string DoKnown)
        {
            SaveConfigXml("ShowFromKnown", DoKnown);
        }

        public static string GetDataFileName()
        {
            XmlRule xr = new XmlRule("/config.xml");
            string sResult = xr.getXmlNodeValue("Config/DataFileName");
            // Hyphens are stripped from the stored name, so "a-b-c" returns "abc".
            return String.IsNullOrEmpty(sResult) || sResult.Length <= 1 ? "" : sResult.Replace("-", "");
        }

        /// <summary>
        /// 转换为SBC，排除冲突的数字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToSBC_ExceptNum(string input)
        {
            string result = ToSBC(input);
            // Full-width digits go back to ASCII, so "A1" becomes "Ａ1", with only the letter
            // widened.
            return result.Replace("０", "0").Replace("１", "1").Replace("２", "2").Replace("３", "3")
                .Replace("４", "4").Replace("５", "5").Replace("６", "6").Replace("７", "7").Replace("８", "8").Replace("９", "9");
        }


        /// <summary>
        /// 转全角的函数(SBC case) 输入任意字符串 返回全角字符
        /// </summary>
        /// <param name="input">输入任意字符串</param>
        /// <returns>全角字符</returns>
        ///<remarks>
        ///全角空格为12288，半角空格为32 
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
        public static string ToSBC(string input)
        {
            //半角转全角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // The space, code 32, maps to the ideographic space 12288, which is not covered by
                // the fixed offset below.
                if (c[i] == 32)
                {
                    c[i] = (char)12288;
                    continue;
                }
                if (c[i] > 32 && c[i] < 127)
                    c[i] = (char)(c[i] + 65248);
            }
            return new string(c);
        }


        /// <summary>
        /// 转半角的函数(DBC case) 输入任意字符串, 返回半角字符
        /// </summary>
        /// <param name="input">任意字符串</param>
        /// <returns>半角字符串</returns>
        ///<remarks>
        ///全角空格为12288，半角空格为32 
        ///其他字符半角(33-126)与全角(65281-65374)的对应关系是：均相差65248
        ///</remarks>
        public static string ToDBC(string input)
        {
            //全角转半角：
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // Reverses ToSBC: the ideographic space goes back to an ASCII space.
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // Only 65281–65374 are shifted, so "１２" becomes "12" while Chinese text passes
                // through unchanged.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }



        public static string GetRandom()
        {
            Random rn = new Random();
            // The upper bound of Next is exclusive, so results run from 1000 to 9998 and are
            // always four digits.
            string rand = rn.Next(1000, 9999).ToString();
            rn = null;
            return rand;
        }

        /// <summary>
        /// json获取key
        /// </summary>
        /// <param name="sJson"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetJsonkey(string sJson, string key)
        {
            if (sJson.Length > 0)
            {
                // Quotes and braces are removed and the text is split on every comma, so a value
                // containing a comma is broken into pieces. For "{'a':1,'b':'x:y'}" the pairs are
                // "a:1" and "b:x:y".
                string[] pairs = sJson.Replace("'", "").Replace("{", "").Replace("}", "").Split(new char[] { ',' });
                string pair = "";
                for (int i = 0; i < pairs.Length; i++)
                {
                    pair = pairs[i];
                    // The first pair whose trimmed key matches wins; later duplicates are ignored.
                    if (pair.Split(new char[] { ':' })[0].Trim() == key)
                    {
                        // Splitting into at most two parts keeps any colons inside the value, so
                        // key "b" returns "x:y" with no trimming.
                        string[] keyValue = pair.Split(new char[] { ':' }, 2);
                        if (keyValue.Length > 1)
                            return keyValue[1];
                        else
                            return "";
                    }
                }
            }
            return "";
        }

        public static string GetDateString()
        {
            // Gives 18 digits down to ten-thousandths of a second, such as "20240101123045"
            // followed by four fraction digits.
            return System.DateTime.Now.ToString("yyyyMMddHHmmssffff");
        }
        public static string GetNowDate()
        {
            return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }



        /// <summary>
        /// 判断是否为数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNumeric(string str)
        {
            double n = 0;
            // Parsing follows the current culture's number rules, and null or empty returns false.
            return double.TryParse(str, out n);
        }

        public static bool IsNatural_Number(string str)
        {
            // Accepts only ASCII letters and digits, at least one; an empty string or any space
            // fails.
            Regex regex = new Regex("^[A-Za-z0-9]+$");
            return regex.IsMatch(str);
        }

        public static string CreateRandomCode(int length)
        {
            string code = string.Empty;
            Random random = new Random();

            for (int i = 0; i < length; i++)
            {
                int next = random.Next();
                char cChar;
                // One draw picks both the kind of character and its value: 30 is divisible by 3
                // and 30 % 26 is 4, giving 'E', while 7 gives the digit '7'.
                if (next % 3 == 0)
                {
                    cChar = (char)('A' + (ushort)(next % 26));
                }
                else
                {
                    cChar = (char)('0' + (ushort)(next % 10));
                }

                code += cChar.ToString();
            }

            return code;
        }

        /// <summary>
        /// 返回两个日期相差的时间
        /// </summary>
        /// <param name="DateTime1">初始时间</param>
        /// <param name="DateTime2">结束时间</param>
        /// <param name="compmodo">日（D）小时（H）分钟（M）秒（S）</param>
        /// <returns>int类型的时间间隔，上面方式计算</returns>
        public static int DateDiff(DateTime DateTime1, DateTime DateTime2, string compmodo)
        {
            int dateDiff = -1;
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts3 = ts1.Subtract(ts2);
            // Duration makes the result the same whichever date comes first.
            TimeSpan ts = ts3.Duration();
            switch (compmodo)
            {
                // Each case returns one component of the span, not a total: 1 day 3 hours apart
                // gives 3 for "H", not 27. Any other mode string leaves -1.
                case "D": dateDiff = ts.Days; break; //日
                case "H": dateDiff = ts.Hours; break; //时
                case "M": dateDiff = ts.Minutes; break; //分
                case "S": dateDiff = ts.Seconds; break; //秒
            }
            return dateDiff;
        }

        //程序进度
        public static string GetMainProgress()
        {
            string result = "";
            XmlRule xmltowoxin = new XmlRule("/copyright.xml");
            result = xmltowoxin.getXmlNodeValue("Config/mainprogress");
            xmltowoxin = null;
            return result;
        }
        /*任务描述：得取版本信息 */
        public static string GetCopyright()
        {
            string result = "";
            XmlRule xmltowoxin = new XmlRule("/copyright.xml");
            result = xmltowoxin.getXmlNodeValue("Config/softright");
            xmltowoxin = null;
            return result;
        }

        public static void SaveCopyRightXml(string copyright)
        {
            string path = "/copyright.xml";
            XmlOperator xtw = new XmlOperator(AppPath + path);
            // Overwrites the same node that GetCopyright reads.
            xtw.SetXmlNodeValue("Config/softright", copyright);
            xtw.SaveXmlDocument();
            xtw = null;
        }
    }
}
