// Stand-in for Aspose.Cells as 005 (ZalvoVelHelper: XLS index files, e-mail lookup table) calls it: Workbook,
// Worksheets, Worksheet, Cells, Cell, Style, TextAlignmentType. Only the called members; real .xls files are
// read and written through NPOI's HSSF.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    public class Workbook
    {
        internal readonly HSSFWorkbook book;
        private readonly WorksheetCollection worksheets;
        internal readonly Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();

        /// <summary>A new workbook with one empty worksheet.</summary>
        public Workbook()
        {
            book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            worksheets = new WorksheetCollection(this);
        }

        /// <summary>Reads an .xls file.</summary>
        public Workbook(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                book = new HSSFWorkbook(fs);
            }
            if (book.NumberOfSheets == 0)
                book.CreateSheet("Sheet1");
            worksheets = new WorksheetCollection(this);
        }

        public WorksheetCollection Worksheets
        {
            get { return worksheets; }
        }

        public void Save(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }
    }

    public class WorksheetCollection
    {
        private readonly Workbook workbook;

        internal WorksheetCollection(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public Worksheet this[int index]
        {
            get { return new Worksheet(workbook, index); }
        }

        public int Count
        {
            get { return workbook.book.NumberOfSheets; }
        }
    }

    public class Worksheet
    {
        private readonly Workbook workbook;
        private readonly int index;

        internal Worksheet(Workbook workbook, int index)
        {
            this.workbook = workbook;
            this.index = index;
        }

        internal ISheet Sheet
        {
            get { return workbook.book.GetSheetAt(index); }
        }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { workbook.book.SetSheetName(index, value); }
        }

        public Cells Cells
        {
            get { return new Cells(workbook, Sheet); }
        }

        /// <summary>Widens every used column to its content.</summary>
        public void AutoFitColumns()
        {
            int max = Cells.MaxColumn;
            for (int c = 0; c <= max; c++)
            {
                try
                {
                    Sheet.AutoSizeColumn(c);
                }
                catch (Exception)
                {
                    // Measuring needs fonts (System.Drawing); without them the width stays as it was.
                }
            }
        }
    }

    public class Cells
    {
        private readonly Workbook workbook;
        private readonly ISheet sheet;

        internal Cells(Workbook workbook, ISheet sheet)
        {
            this.workbook = workbook;
            this.sheet = sheet;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(workbook, sheet, row, column); }
        }

        /// <summary>Index of the last row holding a cell, -1 when empty.</summary>
        public int MaxRow
        {
            get { return sheet.PhysicalNumberOfRows == 0 ? -1 : sheet.LastRowNum; }
        }

        /// <summary>Index of the last row holding a value, -1 when none.</summary>
        public int MaxDataRow
        {
            get
            {
                for (int r = MaxRow; r >= 0; r--)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null)
                        continue;
                    foreach (ICell c in row)
                    {
                        if (c.CellType != CellType.Blank)
                            return r;
                    }
                }
                return -1;
            }
        }

        /// <summary>Index of the last column holding a cell in any row, -1 when empty.</summary>
        public int MaxColumn
        {
            get
            {
                int max = -1;
                for (int r = 0; r <= MaxRow; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row != null && row.LastCellNum - 1 > max)
                        max = row.LastCellNum - 1;
                }
                return max;
            }
        }
    }

    public class Cell
    {
        private readonly Workbook workbook;
        private readonly ISheet sheet;
        private readonly int row;
        private readonly int column;

        internal Cell(Workbook workbook, ISheet sheet, int row, int column)
        {
            this.workbook = workbook;
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        private ICell Get(bool create)
        {
            IRow r = sheet.GetRow(row);
            if (r == null)
            {
                if (!create)
                    return null;
                r = sheet.CreateRow(row);
            }
            ICell c = r.GetCell(column);
            if (c == null && create)
                c = r.CreateCell(column);
            return c;
        }

        /// <summary>The cell's value (string, double, bool or DateTime); null for an empty cell.</summary>
        public object Value
        {
            get
            {
                ICell c = Get(false);
                if (c == null)
                    return null;
                CellType t = c.CellType == CellType.Formula ? c.CachedFormulaResultType : c.CellType;
                switch (t)
                {
                    case CellType.String:
                        return c.StringCellValue;
                    case CellType.Numeric:
                        if (DateUtil.IsCellDateFormatted(c))
                            return c.DateCellValue;
                        return c.NumericCellValue;
                    case CellType.Boolean:
                        return c.BooleanCellValue;
                    default:
                        return null;
                }
            }
            set
            {
                ICell c = Get(true);
                if (value == null)
                    c.SetBlank();
                else if (value is double || value is int || value is float || value is decimal || value is long)
                    c.SetCellValue(Convert.ToDouble(value));
                else if (value is DateTime)
                    c.SetCellValue((DateTime)value);
                else if (value is bool)
                    c.SetCellValue((bool)value);
                else
                    c.SetCellValue(value.ToString());
            }
        }

        /// <summary>Applies a number format (built-in format index) and horizontal alignment.</summary>
        public void SetStyle(Style style)
        {
            ICell c = Get(true);
            string key = style.Number + "/" + style.HorizontalAlignment;
            ICellStyle cs;
            if (!workbook.styles.TryGetValue(key, out cs))
            {
                cs = workbook.book.CreateCellStyle();
                cs.DataFormat = (short)style.Number;
                switch (style.HorizontalAlignment)
                {
                    case TextAlignmentType.Left: cs.Alignment = HorizontalAlignment.Left; break;
                    case TextAlignmentType.Center: cs.Alignment = HorizontalAlignment.Center; break;
                    case TextAlignmentType.Right: cs.Alignment = HorizontalAlignment.Right; break;
                    default: cs.Alignment = HorizontalAlignment.General; break;
                }
                workbook.styles[key] = cs;
            }
            c.CellStyle = cs;
        }
    }

    /// <summary>A cell format: Number is a built-in number format index (e.g. 49 text, 14 date, 2 "0.00").</summary>
    public class Style
    {
        public int Number { get; set; }
        public TextAlignmentType HorizontalAlignment { get; set; } = TextAlignmentType.General;
    }

    public enum TextAlignmentType
    {
        General,
        Left,
        Center,
        Right
    }
}
