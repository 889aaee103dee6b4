using System;
using System.Windows.Forms;

namespace Com.TELMEBEX.Forms.Help
{
    /// <summary>
    /// 帮助：显示 flag 指定的帮助主题
    /// </summary>
    public class FormHelp : Form
    {
        public static string flag = "";

        public FormHelp()
        {
            throw new NotImplementedException();
        }
    }
}
