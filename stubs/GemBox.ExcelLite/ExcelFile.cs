// Stand-in for GemBox.ExcelLite, a library no package registry serves. It holds only the members
// TELMEBEX calls (CFService.DataExport_ToExcel, DataExplorerService.CreateExcel): a workbook of
// worksheets whose cells take a value and a style, and SaveXls, which hands the writing of the
// .xls file (BIFF8) to NPOI's HSSF. Font sizes are in twentieths of a point, as the callers give them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace GemBox.ExcelLite
{
    public enum MultipleBorders { All }

    public enum LineStyle { None }

    public enum HorizontalAlignmentStyle { Center }

    public enum VerticalAlignmentStyle { Center }

    public class ExcelFile
    {
        private readonly ExcelWorksheetCollection worksheets = new ExcelWorksheetCollection();

        public ExcelWorksheetCollection Worksheets { get { return worksheets; } }

        /// <summary>Writes the workbook as an Excel 97-2003 (.xls) file.</summary>
        public void SaveXls(string fileName)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            foreach (ExcelWorksheet ws in worksheets.List)
            {
                ISheet sheet = workbook.CreateSheet(ws.Name);
                foreach (KeyValuePair<int, ExcelColumn> col in ws.Columns.List)
                    sheet.SetDefaultColumnStyle(col.Key, GetStyle(workbook, styles, col.Value.Style, null));
                foreach (KeyValuePair<long, ExcelCell> pair in ws.Cells.List)
                {
                    int r = (int)(pair.Key >> 16), c = (int)(pair.Key & 0xFFFF);
                    IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                    ICell cell = row.CreateCell(c);
                    ExcelColumn column;
                    ws.Columns.List.TryGetValue(c, out column);
                    cell.CellStyle = GetStyle(workbook, styles, pair.Value.Style, column == null ? null : column.Style);
                    object v = pair.Value.Value;
                    if (v == null) continue;
                    if (v is string) cell.SetCellValue((string)v);
                    else if (v is bool) cell.SetCellValue((bool)v);
                    else if (v is DateTime) cell.SetCellValue((DateTime)v);
                    else if (v is IConvertible && !(v is char)) cell.SetCellValue(Convert.ToDouble(v));
                    else cell.SetCellValue(v.ToString());
                }
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }

        // A cell's own style settings win over its column's; equal results share one HSSF style.
        private static ICellStyle GetStyle(HSSFWorkbook wb, Dictionary<string, ICellStyle> styles, CellStyle own, CellStyle column)
        {
            CellStyle s = CellStyle.Merge(own, column);
            string key = s.Key();
            ICellStyle style;
            if (styles.TryGetValue(key, out style)) return style;
            style = wb.CreateCellStyle();
            style.WrapText = s.wrapText ?? false;
            style.ShrinkToFit = s.shrinkToFit ?? false;
            if (s.horizontal.HasValue) style.Alignment = HorizontalAlignment.Center;
            if (s.vertical.HasValue) style.VerticalAlignment = VerticalAlignment.Center;
            if (s.Font.size.HasValue)
            {
                IFont font = wb.CreateFont();
                font.FontHeight = s.Font.size.Value;
                style.SetFont(font);
            }
            if (s.borderColor.HasValue)
            {
                Color bc = s.borderColor.Value;
                short color = wb.GetCustomPalette().FindSimilarColor(bc.R, bc.G, bc.B).Indexed;
                // LineStyle.None: the sides keep no line, only the colour
                style.BorderTop = style.BorderBottom = style.BorderLeft = style.BorderRight = BorderStyle.None;
                style.TopBorderColor = style.BottomBorderColor = style.LeftBorderColor = style.RightBorderColor = color;
            }
            styles[key] = style;
            return style;
        }
    }

    public class ExcelWorksheetCollection
    {
        internal readonly List<ExcelWorksheet> List = new List<ExcelWorksheet>();

        public ExcelWorksheet Add(string name)
        {
            ExcelWorksheet ws = new ExcelWorksheet(name);
            List.Add(ws);
            return ws;
        }
    }

    public class ExcelWorksheet
    {
        private readonly CellRange cells = new CellRange();
        private readonly ExcelColumnCollection columns = new ExcelColumnCollection();

        internal ExcelWorksheet(string name) { Name = name; }

        internal string Name { get; private set; }

        public CellRange Cells { get { return cells; } }

        public ExcelColumnCollection Columns { get { return columns; } }
    }

    public class CellRange
    {
        internal readonly SortedDictionary<long, ExcelCell> List = new SortedDictionary<long, ExcelCell>();

        public ExcelCell this[int row, int column]
        {
            get
            {
                long key = ((long)row << 16) | (uint)column;
                ExcelCell cell;
                if (!List.TryGetValue(key, out cell))
                {
                    cell = new ExcelCell();
                    List[key] = cell;
                }
                return cell;
            }
        }
    }

    public class ExcelColumnCollection
    {
        internal readonly SortedDictionary<int, ExcelColumn> List = new SortedDictionary<int, ExcelColumn>();

        public ExcelColumn this[int index]
        {
            get
            {
                ExcelColumn col;
                if (!List.TryGetValue(index, out col))
                {
                    col = new ExcelColumn();
                    List[index] = col;
                }
                return col;
            }
        }
    }

    public class ExcelColumn
    {
        private readonly CellStyle style = new CellStyle();

        public CellStyle Style { get { return style; } }
    }

    public class ExcelCell
    {
        private readonly CellStyle style = new CellStyle();

        public object Value { get; set; }

        public CellStyle Style { get { return style; } }

        /// <summary>Sets the borders of the cell: the line style and the colour of its sides.</summary>
        public void SetBorders(MultipleBorders borders, Color lineColor, LineStyle lineStyle)
        {
            style.borderColor = lineColor;
            style.borderLine = lineStyle;
        }
    }

    public class CellStyle
    {
        private readonly ExcelFont font = new ExcelFont();
        internal bool? wrapText, shrinkToFit;
        internal HorizontalAlignmentStyle? horizontal;
        internal VerticalAlignmentStyle? vertical;
        internal Color? borderColor;
        internal LineStyle? borderLine;

        public ExcelFont Font { get { return font; } }

        public bool WrapText { set { wrapText = value; } }

        public bool ShrinkToFit { set { shrinkToFit = value; } }

        public HorizontalAlignmentStyle HorizontalAlignment { set { horizontal = value; } }

        public VerticalAlignmentStyle VerticalAlignment { set { vertical = value; } }

        internal static CellStyle Merge(CellStyle own, CellStyle column)
        {
            if (column == null) return own;
            CellStyle s = new CellStyle();
            s.wrapText = own.wrapText ?? column.wrapText;
            s.shrinkToFit = own.shrinkToFit ?? column.shrinkToFit;
            s.horizontal = own.horizontal ?? column.horizontal;
            s.vertical = own.vertical ?? column.vertical;
            s.borderColor = own.borderColor ?? column.borderColor;
            s.borderLine = own.borderLine ?? column.borderLine;
            s.font.size = own.font.size ?? column.font.size;
            return s;
        }

        internal string Key()
        {
            return string.Join("|", wrapText, shrinkToFit, horizontal, vertical, borderColor, borderLine, font.size);
        }
    }

    public class ExcelFont
    {
        internal int? size;

        /// <summary>Font size in twentieths of a point.</summary>
        public int Size { set { size = value; } }
    }
}
