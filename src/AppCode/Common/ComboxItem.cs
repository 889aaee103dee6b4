namespace Com.TELMEBEX.AppCode.Common
{
    /// <summary>
    /// 下拉框绑定项：显示文本与对应值
    /// </summary>
    public class ComboxItem
    {
        public string CText { get; set; }
        public string CValue { get; set; }
    }
}
