namespace Com.TELMEBEX.AppCode.Graph
{
    /// <summary>
    /// 图表类型
    /// </summary>
    public enum GraphType
    {
        Bar
    }
}
