// Stand-in for the Aspose.Cells members that this program calls (Aspose.Cells itself needs a paid
// licence). It keeps the cells in memory and hands the reading and writing of the file to NPOI;
// the file format follows the file name's extension (.xlsx, otherwise .xls).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class Workbook
    {
        public Workbook()
        {
            // The one sheet made here has a null Name, which Build saves as Sheet1, whereas
            // Aspose.Cells names its default sheet Sheet1 at once.
            Worksheets.Add();
        }

        /// <summary>
        /// Opens the file (.xls or .xlsx) and copies its sheets and cell values in.
        /// </summary>
        public Workbook(string fileName)
        {
            IWorkbook book;
            using (var file = File.OpenRead(fileName))
                book = WorkbookFactory.Create(file);
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                var source = book.GetSheetAt(i);
                var sheet = Worksheets[Worksheets.Add()];
                sheet.Name = source.SheetName;
                // Only values are copied in: a formula cell keeps just its cached result and
                // styles are dropped, whereas Aspose.Cells keeps formulas and formatting.
                foreach (IRow row in source)
                    foreach (var cell in row)
                        sheet.Cells[cell.RowIndex, cell.ColumnIndex].Value = ValueOf(cell);
            }
        }

        private static object ValueOf(ICell cell)
        {
            var type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue == "" ? null : cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                default: return null;
            }
        }

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public void Save(string fileName)
        {
            using (var file = File.Create(fileName))
                Build(Path.GetExtension(fileName).ToLowerInvariant() == ".xlsx").Write(file);
        }

        public MemoryStream SaveToStream()
        {
            var stream = new MemoryStream();
            Build(false).Write(stream);
            stream.Position = 0;
            return stream;
        }

        private IWorkbook Build(bool xlsx)
        {
            IWorkbook book = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            for (int i = 0; i < Worksheets.Count; i++)
            {
                var sheet = Worksheets[i];
                var target = book.CreateSheet(string.IsNullOrEmpty(sheet.Name) ? "Sheet" + (i + 1) : sheet.Name);
                foreach (var item in sheet.Cells.Items)
                {
                    var row = target.GetRow(item.Key.Item1) ?? target.CreateRow(item.Key.Item1);
                    var cell = row.CreateCell(item.Key.Item2);
                    // Booleans and all other values that are not doubles are written as text here,
                    // unlike Aspose.Cells, which keeps their type.
                    if (item.Value.Value is double)
                        cell.SetCellValue((double)item.Value.Value);
                    else
                        cell.SetCellValue(Convert.ToString(item.Value.Value));
                }
            }
            return book;
        }
    }

    public class WorksheetCollection
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        public int Count => sheets.Count;

        public Worksheet this[int index] => sheets[index];

        /// <summary>
        /// The sheet of that name, or null.
        /// </summary>
        public Worksheet this[string name] => sheets.Find(x => x.Name == name);

        public int Add()
        {
            sheets.Add(new Worksheet());
            return sheets.Count - 1;
        }

        public void Clear()
        {
            sheets.Clear();
        }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public Cells Cells { get; } = new Cells();
    }

    public class Cells
    {
        internal readonly Dictionary<Tuple<int, int>, Cell> Items = new Dictionary<Tuple<int, int>, Cell>();

        /// <summary>
        /// The last row and column holding a value (-1 when there is none).
        /// </summary>
        public int MaxDataRow => MaxData(true);
        public int MaxDataColumn => MaxData(false);

        private int MaxData(bool row)
        {
            int max = -1;
            foreach (var item in Items)
                if (item.Value.Value != null)
                    max = Math.Max(max, row ? item.Key.Item1 : item.Key.Item2);
            return max;
        }

        public Cell this[int row, int column]
        {
            get
            {
                var key = Tuple.Create(row, column);
                Cell cell;
                if (!Items.TryGetValue(key, out cell))
                    Items.Add(key, cell = new Cell());
                return cell;
            }
        }
    }

    public class Cell
    {
        public object Value { get; internal set; }

        public string StringValue => Convert.ToString(Value, CultureInfo.InvariantCulture) ?? "";

        public void PutValue(string value)
        {
            Value = value;
        }

        /// <summary>
        /// With isConverted, text that reads as a number is stored as a number.
        /// </summary>
        public void PutValue(string value, bool isConverted)
        {
            double number;
            if (isConverted && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                Value = number;
            else
                Value = value;
        }
    }
}
