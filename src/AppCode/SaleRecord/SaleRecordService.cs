/*
 * Loads sale records into a DataGridView, copies grid rows into a print form, and saves
 * receivable, collection and arrears entries taken from the grid, all through SaleRecordDAO. The
 * static fields, chiefly vwhere, are shared by every instance, and vwhere filters
 * getSalerecordList, so screens set it before calling BindSaleRecordData. Grid access is by cell
 * index, so the methods rely on a fixed column layout: 0 Tid, 1 sale date, 2 sale man, 5 unit
 * price, 6 quantity, and for StaticSale further columns up to 19. ToDBC is a standalone helper
 * that turns full-width characters into their ASCII forms.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Com.Server.AppCode.Rule;
using Com.Server.AppCode.DB;
using Com.Server.AppCode.Comm;
using Com.TELMEBEX.Forms.ShopSale;

namespace Com.TELMEBEX.AppCode.SaleRecord
{
    /// <summary>
    /// 发送提醒 SaleRecord [对应表:SaleRecord]
    /// </summary>
    public class SaleRecordService : BusinessRule
    {
        /// <summary>
        /// Filter used by getSalerecordList; set by the calling screen and kept between calls
        /// because it is static.
        /// </summary>
        public static string vwhere = "";
        public static string seeid = "";
        public static string mainkey = "";
        public static string flag = "";
        public static int pagesize = 28;

        public static string txtsaledate = "";
        public static string txtsaleman = "";
        public static string txtproductname = "";
        public static string txtReceivable = "";
        public static string txtCollections = "";
        public static string txtArrears = "";
        public  static string txtQuantity = "";

        public void BindSaleRecordData(DataGridView dgvSalerecord,bool isAddNew)
        {
            // Always loads with flag 1 and the shared vwhere.
            DataTable dt = getSalerecordList(1);

            // The grid is cleared first, so rows never pile up across reloads.
            dgvSalerecord.Rows.Clear();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Values are added by position: duedate fills both of the last two columns,
                    // and SaleDate must convert to DateTime or Convert.ToDateTime throws.
                    dgvSalerecord.Rows.Add(
                        dr["tid"],
                        Convert.ToDateTime(dr["SaleDate"]).ToString("yyyy-MM-dd"),
                        dr["SaleMan"],
                        dr["ProductName"],
                        dr["Specification"],
                        dr["Unitprice"],
                        dr["Quantity"],
                        dr["salemoney"],
                        dr["Receivable"],
                        dr["Collections"],
                        dr["Arrears"],
                        dr["Remark"],
                        dr["duedate"],
                        dr["duedate"]
                        );
                }
            }

            // A blank entry row is appended only when the grid already has rows, so an empty
            // result gets no entry row even when isAddNew is true; its defaults are today's date,
            // the current user, and 1 for unit price and quantity.
            if (dgvSalerecord.Rows.Count > 0 && isAddNew)
            {
                dgvSalerecord.Rows.Add();
                int rowCount = dgvSalerecord.Rows.Count;
                dgvSalerecord[1, rowCount - 1].Value = System.DateTime.Now.ToString("yyyy-MM-dd");
                dgvSalerecord[2, rowCount - 1].Value = UserInfo.currUser;
                dgvSalerecord[5, rowCount - 1].Value = "1";
                dgvSalerecord[6, rowCount - 1].Value = "1";
            }
        }

        public DataTable getSalerecordList(int loadflag)
        {
            string strcol = "Tid,Cust,SaleDate,SaleMan,ProductName,Specification,Unitprice,Quantity,Discount,salemoney,Receivable,Collections,Arrears,Remark,createDate,duedate";

            // loadflag is passed straight to the DAO together with the static vwhere.
            DataTable dtSalerecord = new SaleRecordDAO().getSalerecordList(strcol, loadflag, vwhere);
            return dtSalerecord;
        }

        public void printSaleRecord(DataGridView dgvSalerecord)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("tid");
            dt.Columns.Add("SaleDate");
            dt.Columns.Add("SaleMan");
            dt.Columns.Add("ProductName");
            dt.Columns.Add("Specification");
            // The grid holds unit price in cell 5 and quantity in cell 6, but this table lists
            // Quantity first, so the two cells are taken in swapped order when rows are copied.
            dt.Columns.Add("Quantity");
            dt.Columns.Add("Unitprice");
            dt.Columns.Add("salemoney");
            dt.Columns.Add("Receivable");
            dt.Columns.Add("Collections");
            dt.Columns.Add("Arrears");
            dt.Columns.Add("Remark");
            dt.Columns.Add("duedate");

            foreach (DataGridViewRow dRow in dgvSalerecord.Rows)
            {
                // Rows without a Tid in cell 0, such as the blank entry row, are skipped; any
                // other null cell in a kept row makes ToString throw.
                if (dRow.Cells[0].Value != null)
                {
                    //model
                    dt.Rows.Add(
                        dRow.Cells[0].Value.ToString().Trim(),//Tid
                        dRow.Cells[1].Value.ToString().Trim(),
                        dRow.Cells[2].Value.ToString().Trim(),
                        dRow.Cells[3].Value.ToString().Trim(),//产品名称
                        dRow.Cells[4].Value.ToString().Trim(),
                        dRow.Cells[6].Value.ToString().Trim(),//数量
                        dRow.Cells[5].Value.ToString().Trim(),//单价
                        dRow.Cells[7].Value.ToString().Trim(),
                        dRow.Cells[8].Value.ToString().Trim(),
                        dRow.Cells[9].Value.ToString().Trim(),
                        dRow.Cells[10].Value.ToString().Trim(),
                        dRow.Cells[11].Value.ToString().Trim(),
                        dRow.Cells[12].Value.ToString().Trim()
                        );
                }
            }

            // The print form opens only when at least one row was copied, and its header data is
            // filled before the table is bound.
            if (dt != null && dt.Rows.Count > 0)
            {
                //打印
                FormSalePrint frmSalePrint = new FormSalePrint();
                PrintProductMessage(frmSalePrint);
                frmSalePrint.BindSalePrintTable(dt);
                frmSalePrint.Width = 980;
                frmSalePrint.Height = 800;
                frmSalePrint.Show();
            }
        }

        private void PrintProductMessage(FormSalePrint frmSalePrint)
        {
            DataTable _dtSaleEquipment = new SaleRecordDAO().GetSaleEquipment();
            DataTable _dtSaleProduct = new SaleRecordDAO().GetSaleProduct();

            // If either lookup table is empty the header fields are left untouched; otherwise only
            // the first row of each is used.
            if (_dtSaleEquipment == null || _dtSaleEquipment.Rows.Count == 0)
                return;
            if (_dtSaleProduct == null || _dtSaleProduct.Rows.Count == 0)
                return;

            frmSalePrint._tbSaleEquipment.Project = _dtSaleEquipment.Rows[0]["Project"].ToString();
            frmSalePrint._tbSaleEquipment.Enduse = _dtSaleEquipment.Rows[0]["Enduse"].ToString();
            frmSalePrint._tbSaleEquipment.ProjectContact = _dtSaleEquipment.Rows[0]["ProjectContact"].ToString();
            frmSalePrint._tbSaleEquipment.EquipmentContact = _dtSaleEquipment.Rows[0]["EquipmentContact"].ToString();
            frmSalePrint._tbSaleEquipment.Modifier = _dtSaleEquipment.Rows[0]["Modifier"].ToString();

            frmSalePrint._tbSaleProduct.ProductCode = _dtSaleProduct.Rows[0]["ProductCode"].ToString();
            frmSalePrint._tbSaleProduct.ProductName = _dtSaleProduct.Rows[0]["ProductName"].ToString();
            frmSalePrint._tbSaleProduct.Classification = _dtSaleProduct.Rows[0]["Classification"].ToString();
            frmSalePrint._tbSaleProduct.Specification = _dtSaleProduct.Rows[0]["Specification"].ToString();
            frmSalePrint._tbSaleProduct.Qualification = _dtSaleProduct.Rows[0]["Qualification"].ToString();
            frmSalePrint._tbSaleProduct.Producer = _dtSaleProduct.Rows[0]["Producer"].ToString();
            frmSalePrint._tbSaleProduct.ProductStandard = _dtSaleProduct.Rows[0]["ProductStandard"].ToString();
            frmSalePrint._tbSaleProduct.CheckData = _dtSaleProduct.Rows[0]["CheckData"].ToString();
            frmSalePrint._tbSaleProduct.Result = _dtSaleProduct.Rows[0]["Result"].ToString();
            frmSalePrint._tbSaleProduct.Accessories = _dtSaleProduct.Rows[0]["Accessories"].ToString();
            frmSalePrint._tbSaleProduct.UsingTime = _dtSaleProduct.Rows[0]["UsingTime"].ToString();

        }

        public string StaticSale(DataGridView dgvSalerecord)
        {
            Receivable receivable = new Receivable();
            Collections collections = new Collections();
            Arrears arrears = new Arrears();
            string message = "";

            foreach (DataGridViewRow dRow in dgvSalerecord.Rows)
            {
                // A row is taken when cell 19 has a value and its Tag is non-empty; cell 18 picks
                // the kind: "1" receivable, "2" collection, anything else arrears.
                if (dRow.Cells[19].Value != null && dgvSalerecord.Rows[dRow.Index].Tag.ToString() != "")
                {
                    string kind = dRow.Cells[18].Value.ToString();
                    if (kind == "1")
                    {
                        // Each kind keeps a single entity, so when several rows share a kind the
                        // last one in grid order wins.
                        receivable.SaleDate = dRow.Cells[1].Value.ToString();
                        receivable.Receivable_ = dRow.Cells[9].Value.ToString();
                        receivable.Projectinfo = dRow.Cells[14].Value.ToString();
                    }
                    else if (kind == "2")
                    {
                        collections.SaleDate = dRow.Cells[1].Value.ToString();
                        collections.Collections_ = dRow.Cells[10].Value.ToString();
                        collections.CollectionFrom = dRow.Cells[15].Value.ToString();
                    }
                    else
                    {
                        arrears.SaleDate = dRow.Cells[1].Value.ToString();
                        arrears.Arrears_ = dRow.Cells[11].Value.ToString();
                        arrears.DueDate = dRow.Cells[12].Value.ToString();
                        arrears.ArrearsReason = dRow.Cells[16].Value.ToString();
                    }
                }
            }

            // send stays "1" only when no kind was filled; any attempted save sets it to "0", even
            // when that save fails.
            string send = "1";

            // An empty SaleDate is taken to mean no row filled this kind, so no save is made for
            // it.
            if (receivable.SaleDate != "")//受理生成应收
            {
                if(!new SaleRecordDAO().SaveReceivable(receivable))
                    message += "收款表保存出错！\r\n";
                send = "0";
            }
            if (collections.SaleDate != "")//受理生成已收
            {
                if (!new SaleRecordDAO().SaveCollections(collections))
                    message += "已收款表保存出错！\r\n";
                send = "0";
            }
            if (arrears.SaleDate != "")//受理生成欠款
            {
                if (!new SaleRecordDAO().SaveArrears(arrears))
                    message += "欠款表保存出错！\r\n";
                send = "0";
            }
            // The send state is written every time, after the three saves; each failure adds one
            // line to the message, so an empty return means every write succeeded.
            if (!new SaleRecordDAO().UpdateSend(send))
                message += "流程状态保存出错！\r\n";

            return message;
        }

        public DataTable getSalerecordListBySeeid(string seeid)
        {
            string strcol = "Tid,Cust,SaleDate,SaleMan,ProductName,Specification,Unitprice,Quantity,Discount,salemoney,Receivable,Collections,Arrears,Remark,createDate";

            DataTable dtSalerecord = new SaleRecordDAO().getSalerecordListBySeeid(strcol,seeid);
            return dtSalerecord;
        }

        public DataTable getSaleList()
        {
            return new SaleRecordDAO().GetSaleList();
        }

        public DataTable getProductList()
        {
            return new SaleRecordDAO().GetProductList();
        }

        public DataTable getSalerecordStatic()
        {
            // Totals are summed in SQL over the four money columns rather than from loaded rows.
            string strcol = "sum(salemoney) as salemoney,sum(Receivable) as Receivable,sum(Collections) as Collections,sum(Arrears) as Arrears";

            DataTable dtSalerecord = new SaleRecordDAO().getSalerecordStatic(strcol);
            return dtSalerecord;
        }

        public SaleRecordEntity getSalerecordInfo()
        {
            string strcol = "Tid,Cust,SaleDate,SaleMan,ProductName,Specification,Unitprice,Quantity,Discount,salemoney,Receivable,Collections,Arrears,Remark,createDate";

            SaleRecordEntity obj = new SaleRecordDAO().getSalerecordInfo(strcol);
            return obj;
        }

        public bool AddSalerecord(SaleRecordEntity objSaleRecordEntity)
        {
            return new SaleRecordDAO().AddSalerecord(objSaleRecordEntity);
        }

        public bool deleteSalerecord(string vwhere)
        {
            return new SaleRecordDAO().deleteSalerecord(vwhere);
        }

        public bool UpdateSalerecord(SaleRecordEntity objSaleRecordEntity)
        {
            return new SaleRecordDAO().UpdateSalerecord(objSaleRecordEntity);
        }

        #region 全角字符转半角字符  @input [string]:" 　４ＡＢＣ啊啊啊啊啊啊啊 "  @output [string] DBC:" 4ABC啊啊啊啊啊啊啊 "
        /// <summary>
        /// Converts full-width characters to half-width: 12288, the ideographic space U+3000,
        /// becomes an ASCII space, and codes 65281 to 65374 are shifted down by 65248. For example,
        /// 'Ａ' (65313) becomes 65 'A' and '４' (65300) becomes 52 '4'; all other characters, such as
        /// Chinese text, are copied unchanged.
        /// </summary>
        public static string ToDBC(string input)
        {
            char[] c = input.ToCharArray();

            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288)
                {
                    c[i] = (char)32;
                    continue;
                }
                // The strict bounds leave 65280 and 65375 themselves unchanged.
                if (c[i] > 65280 && c[i] < 65375)
                    c[i] = (char)(c[i] - 65248);
            }

            return new string(c);
        }
        #endregion
    }
}
