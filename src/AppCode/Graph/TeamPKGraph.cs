/*
 * Draws a bar chart with one bar per grid row. Each bar is labelled "nick(group)" on a text X
 * axis, and its height is the row's "saleprice" value. The "salecount" column is also parsed for
 * each row. The bar's legend text is the second comma-separated part of List_BarItemText, which
 * the caller must supply.
 */
using System;
using ZedGraph;
using System.Drawing;
using Com.TELMEBEX.AppCode.Common;
using System.Windows.Forms;

namespace Com.TELMEBEX.AppCode.Graph
{
    public class TeamPKGraph : GraphBase
    {
        private static String gDescription = "团队业绩PK图";
        private static String List_title = "团队业绩PK图";
        protected static string gkey = "bargraph";

        public TeamPKGraph(DataGridView dgv,string XAxis, string YAxis, string List_BarItemText)
            : base(gDescription, gkey, GraphType.Bar)
        {
            GraphPane pane = base.GraphPane;
            //设置绘图表的字体大小
            pane.Title.FontSpec.Size = 20F;
            //设置绘图表的名称
            pane.Title.Text = List_title;
            //设置坐标轴标题
            pane.XAxis.Title.Text = XAxis;
            pane.YAxis.Title.Text = YAxis;
            /////////////////////////////设置横坐标轴的内容
            if (dgv != null && dgv.Rows.Count > 0)
            {
                // Unlike the pie chart, this reads all rows; a row with a null nick keeps a null
                // label and zero values.
                String[] names = new String[dgv.Rows.Count];
                double[] values = new double[dgv.Rows.Count];
                double[] values2 = new double[dgv.Rows.Count];
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    String group = dgv.Rows[i].Cells["usergroupname"].Value.ToString();
                    String nick = dgv.Rows[i].Cells["nick"].Value.ToString();
                    if (nick != null)
                    {
                        names[i] = string.Format("{0}({1})", nick, group);
                        String countText = dgv.Rows[i].Cells["salecount"].Value.ToString();
                        if (countText != null && countText.Length > 0 && PubShare.IsNumeric(countText))
                        {
                            values[i] = int.Parse(countText);
                        }
                        else
                        {
                            values[i] = 0;
                        }
                        // An amount that fails the numeric check becomes 0.
                        String priceText = dgv.Rows[i].Cells["saleprice"].Value.ToString();
                        if (priceText != null && priceText.Length > 0 && PubShare.IsNumeric(priceText))
                        {
                            values2[i] = int.Parse(priceText);
                        }
                        else
                        {
                            values2[i] = 0;
                        }
                    }
            }
            // The string needs at least two parts: "记录总数,到款总额" gives the legend text "到款总额".
            String[] param = List_BarItemText.Split(',');
            // With no X values, bar positions follow array order, so the label names[i] on the
            // text axis sits under values2[i].
            BarItem barItem = pane.AddBar(param[1], null, values2, Color.Blue);
            // Three-colour gradient: blue at both edges and white in the middle of each bar.
            barItem.Bar.Fill = new Fill(Color.Blue, Color.White, Color.Blue);
            //设置横坐标的显示方式为柱形中间分割线
            pane.XAxis.MajorTic.IsBetweenLabels = true;
            pane.XAxis.Scale.TextLabels = names;
            pane.XAxis.Type = AxisType.Text;
            pane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 166), 90F);
            pane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            ZedGraphControl.AxisChange();
            }
        }
    }
}
