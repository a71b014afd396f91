// Stand-in for GemBox.Spreadsheet (ExcelFile, worksheets, InsertDataTable with column headers, column
// AutoFit, cell borders, Save as .xlsx). The workbook is built and written by ClosedXML.
// SpreadsheetInfo.SetLicense hands GemBox its own product key; ClosedXML needs none.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using ClosedXML.Excel;

namespace GemBox.Spreadsheet
{
    public static class SpreadsheetInfo
    {
        /// <summary>
        /// The key is ignored and nothing here checks that SetLicense was called, while GemBox
        /// requires the call before its other classes are used.
        /// </summary>
        public static void SetLicense(string serialKey) { }
    }

    public class XlsxSaveOptions { }

    public class InsertDataTableOptions
    {
        public InsertDataTableOptions(int startRow, int startColumn)
        {
            StartRow = startRow;
            StartColumn = startColumn;
        }

        public int StartRow { get; }
        public int StartColumn { get; }
        public bool ColumnHeaders { get; set; }
    }

    [Flags]
    public enum MultipleBorders { Top = 1, Bottom = 2, Left = 4, Right = 8 }

    /// <summary>Named as ClosedXML's XLBorderStyleValues.</summary>
    public enum LineStyle { None, Thin, Medium, Thick, Dashed, Dotted, Double, Hair }

    /// <summary>A list read by index (0-based, as GemBox counts).</summary>
    public sealed class IndexedList<T>
    {
        private readonly Func<int, T> get;

        internal IndexedList(Func<int, T> get) { this.get = get; }

        public T this[int index] { get { return get(index); } }
    }

    public class ExcelFile
    {
        private readonly XLWorkbook workbook = new XLWorkbook();

        public ExcelFile()
        {
            Worksheets = new ExcelWorksheetCollection(workbook);
        }

        public ExcelWorksheetCollection Worksheets { get; }

        public void Save(Stream stream, XlsxSaveOptions options)
        {
            // The options object is ignored and ClosedXML writes .xlsx whatever it holds, where
            // GemBox applies the settings an XlsxSaveOptions carries.
            workbook.SaveAs(stream);
        }
    }

    public class ExcelWorksheetCollection
    {
        private readonly XLWorkbook workbook;

        internal ExcelWorksheetCollection(XLWorkbook workbook) { this.workbook = workbook; }

        public ExcelWorksheet this[int index] { get { return new ExcelWorksheet(workbook.Worksheet(index + 1)); } }

        public ExcelWorksheet Add(string name)
        {
            return new ExcelWorksheet(workbook.Worksheets.Add(name));
        }
    }

    public class ExcelWorksheet
    {
        private readonly IXLWorksheet sheet;

        internal ExcelWorksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
            Columns = new IndexedList<ExcelColumn>(i => new ExcelColumn(sheet.Column(i + 1)));
            Rows = new IndexedList<ExcelRow>(i => new ExcelRow(sheet.Row(i + 1)));
        }

        public IndexedList<ExcelColumn> Columns { get; }
        public IndexedList<ExcelRow> Rows { get; }

        public void InsertDataTable(DataTable dataTable, InsertDataTableOptions options)
        {
            int row = options.StartRow + 1;
            if (options.ColumnHeaders)
            {
                for (int i = 0; i < dataTable.Columns.Count; i++)
                    sheet.Cell(row, options.StartColumn + 1 + i).Value = dataTable.Columns[i].ColumnName;
                row++;
            }
            sheet.Cell(row, options.StartColumn + 1).InsertData(dataTable);
        }

        /// <summary>The number of columns up to the last one that holds something.</summary>
        public int CalculateMaxUsedColumns()
        {
            IXLColumn last = sheet.LastColumnUsed();
            return last == null ? 0 : last.ColumnNumber();
        }
    }

    public class ExcelColumn
    {
        private readonly IXLColumn column;

        internal ExcelColumn(IXLColumn column) { this.column = column; }

        public void AutoFit()
        {
            column.AdjustToContents();
        }
    }

    public class ExcelRow
    {
        internal ExcelRow(IXLRow row)
        {
            Cells = new IndexedList<ExcelCell>(i => new ExcelCell(row.Cell(i + 1)));
        }

        public IndexedList<ExcelCell> Cells { get; }
    }

    public class ExcelCell
    {
        internal ExcelCell(IXLCell cell) { Style = new CellStyle(cell); }

        public CellStyle Style { get; }
    }

    public class CellStyle
    {
        internal CellStyle(IXLCell cell) { Borders = new CellBorders(cell); }

        public CellBorders Borders { get; }
    }

    public class CellBorders
    {
        private readonly IXLCell cell;

        internal CellBorders(IXLCell cell) { this.cell = cell; }

        public void SetBorders(MultipleBorders multipleBorders, Color lineColor, LineStyle lineStyle)
        {
            IXLBorder border = cell.Style.Border;
            var style = (XLBorderStyleValues)Enum.Parse(typeof(XLBorderStyleValues), lineStyle.ToString());
            XLColor color = XLColor.FromColor(lineColor);
            if ((multipleBorders & MultipleBorders.Top) != 0)
            {
                border.TopBorder = style;
                border.TopBorderColor = color;
            }
            if ((multipleBorders & MultipleBorders.Bottom) != 0)
            {
                border.BottomBorder = style;
                border.BottomBorderColor = color;
            }
            if ((multipleBorders & MultipleBorders.Left) != 0)
            {
                border.LeftBorder = style;
                border.LeftBorderColor = color;
            }
            if ((multipleBorders & MultipleBorders.Right) != 0)
            {
                border.RightBorder = style;
                border.RightBorderColor = color;
            }
        }
    }
}
