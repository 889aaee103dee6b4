using System;
using System.Windows.Forms;

namespace Com.TELMEBEX.Forms.SysParam
{
    /// <summary>
    /// 类目设置：列出模块的字段，新增、修改、删除字段
    /// </summary>
    public class FormSysParam : Form
    {
        public string showflag = "";
        public string cur_dtable = "";

        public FormSysParam()
        {
            throw new NotImplementedException();
        }
    }
}
