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
            Worksheets.Add();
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
        public object Value { get; private set; }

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
