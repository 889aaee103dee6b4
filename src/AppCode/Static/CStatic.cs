/*
 * Builds a per-category count table for a grid from a UNION ALL query, and passes grid contents to
 * the pie and bar chart classes. The category list comes from a system parameter, and each
 * category adds one count query. A trailing "合计" row is filled in after the data is bound.
 * ShowStaticGraph_KHType expects the grid that ShowStatic_KHType produces, because it removes that
 * final total row before drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Com.TELMEBEX.AppCode.Common;
using Com.TELMEBEX.AppCode.SysParam;
using Com.TELMEBEX.AppCode.Graph;
using Com.TELMEBEX.AppCode.NewSys;

namespace Com.TELMEBEX.AppCode.Static
{
    public class CStatic
    {
        public static string condition = "1=1";
        public CStatic()
        {
        }


        /// <summary>
        /// 显示静态分析
        /// </summary>
        public void ShowStatic_KHType(DataGridView dgvStatic, String uname, String typefield, string condition)
        {
        }

        /// <summary>
        /// 显示静态分析
        /// </summary>
        public void ShowStatic_KHType(DataGridView dgvStatic, String uname, String typefield, string condition,string dbname,string groupsys)
        {
            String sqltxt = "";
            SysParamService paramService=new SysParamService();
            // Looks up the parameter whose remark equals the type field within the given group;
            // its value lists categories separated by "、" or "，", and both are turned into "，" for
            // the split.
            String paramCondition = string.Format("paramgroup={1} and remark='{0}'", SqlQuote(typefield), groupsys);
            String sKHTypes = paramService.GetParamValue(paramCondition).Replace("、", "，");
            paramService = null;

            // Split always returns at least one element, so this branch always runs.
            string[] khTypes = sKHTypes.Split('，');
            if (khTypes != null && khTypes.Length > 0)
            {
            string strworkwhere = string.Format("  username='{0}' and {1}", SqlQuote(uname), condition);
            if (uname.Equals(PubShare.Memberid)) strworkwhere = condition;// 对于管理员，不能只查看自己名下的
                for (int j = 0; j < khTypes.Length; j++)
                {
                    if (khTypes[j] != null && khTypes[j].Length > 0)
                    {
                        // Each category's query goes in front of the text built so far, so for
                        // categories A、B the query reads B, then A, then the "合计" row.
                        sqltxt = string.Format("select count(1) as c, '{0}' as t from {3} where {2} and {1}='{0}' ", SqlQuote(khTypes[j]), typefield, strworkwhere,dbname) + " union all " + sqltxt;
                    }
                }
                // This closes the trailing "union all" left by the loop; if there are no non-empty
                // categories, the whole query is just this zero row.
                sqltxt += "select 0 as c, '合计' as t ";
            }
            dgvStatic.Columns.Clear();
            dgvStatic.AutoGenerateColumns = false;
            dgvStatic.DataSource = null;
            NewService service = new NewService();
            dgvStatic.DataSource = service.StaticKHTypeList(sqltxt);
            service = null;
            WinControl.SetDataGridViewStyle(dgvStatic);
            WinControl.AddTextBoxColumn("t", dgvStatic, "分类", "t", 100, true, DataGridViewAutoSizeColumnMode.Fill);
            WinControl.AddTextBoxColumn("c", dgvStatic, "数量", "c", 80, true, DataGridViewAutoSizeColumnMode.None);

            if (dgvStatic != null && dgvStatic.RowCount > 0)
            {
                int total = 0;
                // The "合计" row comes last with a count of 0, so when the loop reaches it, total
                // holds the sum of the rows above: counts 3 and 5 write 8 into it.
                for (int i = 0; i < dgvStatic.RowCount; i++)
                {
                    String sCount = dgvStatic.Rows[i].Cells["c"].Value.ToString().Trim();
                    String sKHType = dgvStatic.Rows[i].Cells["t"].Value.ToString().Trim();
                    if (sCount.Length > 0 && PubShare.IsNumeric(sCount))
                    {
                        total = total + int.Parse(sCount);
                    }
                    if (sKHType.Equals("合计"))
                    {
                        dgvStatic.Rows[i].Cells["c"].Value = total;
                    }
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; null stays null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 显示客户类型柱状图
        /// </summary>
        public void ShowStaticGraph_KHType(DataGridView dgv, Panel panel, TextBox txtBox,string TypeText,DataGridView dgvtemp)
        {
            if (dgv != null && dgv.Rows.Count > 0)
            {
                // Works on a copy of the bound table, so the removals below leave the on-screen
                // grid unchanged; the data source must be a DataTable.
                DataTable dt = ((DataTable)dgv.DataSource).Copy();
                // 过滤 数量小于等于0的行

                DataRow[] emptyRows = dt.Select("c<=0");
                if (emptyRows.Length > 0)
                {
                    for (int i = 0; i < emptyRows.Length; i++)
                    {
                        dt.Rows.Remove(emptyRows[i]);
                    }
                }
                // 去掉最后一行
                if (dt != null && dt.Rows.Count > 1)
                {
                    // With zero-count categories gone, the last row left is "合計" whenever the
                    // total is positive, and it is removed here so it does not become a slice.
                    dt.Rows.Remove(dt.Rows[dt.Rows.Count - 1]);
                }
                
                dgvtemp.DataSource = dt;
            }
            // 根据客户列表绘制饼图
            LoadBarGraph loadGraph = new LoadBarGraph();
            // KHTypeGraph reads every row of dgvtemp except the last one.
            IGraph graph = new KHTypeGraph(dgvtemp, TypeText, "c",TypeText);
            loadGraph.Load_BarGraph(panel, txtBox, graph);
            txtBox.Visible = false;
            loadGraph = null;
        }
        /// <summary>
        /// 人员PK
        /// </summary>
        public void ShowStatic_YJPK(DataGridView dgvStatic, Panel panel, TextBox txtBox)
        {
            LoadBarGraph loadGraph = new LoadBarGraph();
            // TeamPKGraph splits the third argument on the comma and uses "到款总额" as the bar label.
            IGraph graph = new TeamPKGraph(dgvStatic, "人员", "业绩", "记录总数,到款总额");
            loadGraph.Load_BarGraph(panel, txtBox, graph);
            txtBox.Visible = false;
            loadGraph = null;
        }

    }
}
