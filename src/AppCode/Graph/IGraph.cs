using ZedGraph;

namespace Com.TELMEBEX.AppCode.Graph
{
    /// <summary>
    /// 图表接口
    /// </summary>
    public interface IGraph
    {
        string Description { get; }
        /// <summary>
        /// The ZedGraph control that draws this chart.
        /// </summary>
        ZedGraphControl ZedGraphControl { get; }
    }
}
