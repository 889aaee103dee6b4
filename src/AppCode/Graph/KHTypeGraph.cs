/*
 * Turns a grid of category names (column "t") and counts (column "c") into a ZedGraph pie chart,
 * with one labelled slice per row, on the pane that the GraphBase constructor sets up. The
 * constructor reads every grid row except the last and leaves out any "合计" row. It then sums the
 * slice values again from the pane's curve list and prints that total as a caption. The caller
 * fills the grid first; the constructor does all the drawing and ends with AxisChange so the
 * control picks up the new layout.
 */
using System;
using ZedGraph;
using System.Drawing;
using Com.TELMEBEX.AppCode.Common;
using System.Windows.Forms;

namespace Com.TELMEBEX.AppCode.Graph
{
    public class KHTypeGraph : GraphBase
    {
        private static String gDescription = "分类统计图";
        private static String List_title = "统计图";
        protected static string gkey = "bargraph";

        /// <summary>
        /// The whole chart is built here at construction; the title is BarItemText followed by
        /// "统计图", so "A" gives "A统计图".
        /// </summary>
        public KHTypeGraph(DataGridView dgv, string XAxis, string YAxis, string BarItemText)
            : base(gDescription, gkey, GraphType.Bar)
        {
            GraphPane pane = base.GraphPane;
            pane.Title.Text = BarItemText + List_title;
            if (dgv != null && dgv.Rows.Count > 0)
            {
                // The arrays have one slot per row except the last, so a grid of 5 rows fills
                // indexes 0–3 from rows 0–3 and row 4 is never read; an index whose row is "合计"
                // keeps a null name and a value of 0.
                String[] names = new String[dgv.Rows.Count - 1];
                double[] values = new double[dgv.Rows.Count - 1];
                Color[] colors = new Color[dgv.Rows.Count - 1];
                double[] bordervalue = new double[dgv.Rows.Count - 1];

                // 如果从数据库取数,那么就需要过滤,下面的判断(t.Equals("合计"))过滤就行了
                for (int i = 0; i < names.Length; i++)
                {
                    String typeName = dgv.Rows[i].Cells["t"].Value.ToString();
                    if (typeName != null && !typeName.Equals("合计"))
                    {
                        names[i] = typeName;
                        int colorIndex = i % 20;
                        colors[i] = getColor(colorIndex);
                        bordervalue[i] = 0.2;
                        String countText = dgv.Rows[i].Cells["c"].Value.ToString();
                        // A count that fails the numeric check becomes 0 instead of stopping the
                        // chart.
                        if (countText != null && countText.Length > 0 && PubShare.IsNumeric(countText))
                        {
                            values[i] = int.Parse(countText);
                        }
                        else
                        {
                            values[i] = 0;
                        }

                    }

                }

                pane.Fill = new Fill(Color.Cornsilk);
                pane.Chart.Fill = new Fill(Color.Cornsilk);
                pane.Legend.Position = LegendPos.Right;
                //通过这些数值画扇形 饼图
                PieItem[] slices = pane.AddPieSlices(values, names);
                for (int i = 0; i < values.Length; i++)
                {
                    slices[i].LabelType = PieLabelType.Name_Value;
                }
                CurveList curveList = pane.CurveList;
                double total = 0;
                // The total is summed from the slices on the pane itself, so it matches what is
                // drawn: slices of 3, 5 and 0 give "合计：共 8 条记录".
                for (int i = 0; i < curveList.Count; i++)
                {
                    total += ((PieItem)curveList[i]).Value;
                }

                //保险添加的
                TextObj totalText = new TextObj("合计：共 " + total.ToString() + " 条记录", 0.85F, 0.8F, CoordType.PaneFraction);
                totalText.Location.AlignH = AlignH.Center;
                totalText.Location.AlignV = AlignV.Bottom;
                totalText.FontSpec.Border.IsVisible = false;
                totalText.FontSpec.Fill = new Fill(Color.White, Color.PowderBlue, 45F);
                totalText.FontSpec.StringAlignment = StringAlignment.Center;
                pane.GraphObjList.Add(totalText);
                //设置横坐标的颜色
                BoxObj boxObj = new BoxObj(0, 0, 1, 1, Color.Empty, Color.PeachPuff);
                boxObj.Location.CoordinateFrame = CoordType.ChartFraction;
                boxObj.Border.IsVisible = false;
                boxObj.Location.AlignH = AlignH.Left;
                boxObj.Location.AlignV = AlignV.Top;
                boxObj.ZOrder = ZOrder.E_BehindCurves;
                pane.GraphObjList.Add(boxObj);

                // AxisChange runs after every item is added so that the recalculated layout
                // includes them.
                ZedGraphControl.AxisChange();
            }
        }

        /// <summary>
        /// i的值为0-19 的系列颜色
        /// </summary>
        /// <param name="intColor">传递过来的i</param>
        /// <returns>颜色值</returns>
        private Color getColor(int intColor)
        {
            Color c = Color.Gray;
            switch (intColor)
            {
                case 0:
                    c = Color.Red;
                    break;
                case 1:
                    c = Color.AliceBlue;
                    break;
                case 2:
                    c = Color.AntiqueWhite;
                    break;
                case 3:
                    c = Color.Aqua;
                    break;
                case 4:
                    c = Color.Azure;
                    break;
                case 5:
                    c = Color.Beige;
                    break;
                case 6:
                    c = Color.Bisque;
                    break;

                case 7:
                    c = Color.BlanchedAlmond;
                    break;
                case 8:
                    c = Color.Blue;
                    break;
                case 9:
                    c = Color.Brown;
                    break;
                case 10:
                    c = Color.BurlyWood;
                    break;
                case 11:
                    c = Color.CadetBlue;
                    break;
                case 12:
                    c = Color.Chocolate;
                    break;
                case 13:
                    c = Color.DarkBlue;
                    break;
                case 14:
                    c = Color.Green;
                    break;
                case 15:
                    c = Color.Yellow;
                    break;
                case 16:
                    c = Color.Navy;
                    break;
                case 17:
                    c = Color.Salmon;
                    break;
                case 18:
                    c = Color.LimeGreen;
                    break;
                case 19:
                    c = Color.Aquamarine;
                    break;
                case 20:
                    c = Color.Lime;
                    break;
            }
            return c;
        }
    }
}
