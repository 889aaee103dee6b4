/*
 * Places a chart's ZedGraphControl in a panel, sizing and anchoring it to the panel, and shows the
 * chart's description in a text box.
 */
using System.Windows.Forms;

namespace Com.TELMEBEX.AppCode.Graph
{
    public class LoadBarGraph
    {
        /// <summary>
        /// A null igraph leaves panel and text box untouched. Controls.Clear removes the previous
        /// chart without disposing it, and AxisChange recomputes axis ranges before the panel is
        /// invalidated to repaint.
        /// </summary>
        public void Load_BarGraph(Panel panel, TextBox descriptionBox, IGraph igraph)
        {
            if (igraph != null)
            {
                panel.Controls.Clear();
                panel.Controls.Add(igraph.ZedGraphControl);
                igraph.ZedGraphControl.Width = panel.Width;
                igraph.ZedGraphControl.Height = panel.Height;
                igraph.ZedGraphControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right; 
                descriptionBox.Text = igraph.Description;
                igraph.ZedGraphControl.AxisChange();
                panel.Invalidate();
            }
        }

        /// <summary>
        /// Same steps as Load_BarGraph, but without the final panel.Invalidate.
        /// </summary>
        public void Load_PieGraph(Panel panel, TextBox descriptionBox, IGraph igraph)
        {
            if (igraph != null)
            {
                panel.Controls.Clear();

                panel.Controls.Add(igraph.ZedGraphControl);
                igraph.ZedGraphControl.Width = panel.Width;
                igraph.ZedGraphControl.Height = panel.Height;
                igraph.ZedGraphControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                descriptionBox.Text = igraph.Description;
                igraph.ZedGraphControl.AxisChange();
            }
        }
    }
}
