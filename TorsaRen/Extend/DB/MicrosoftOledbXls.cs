using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using NPOI.SS.UserModel;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 工作表信息，TABLE_NAME 为表名（工作表名加"$"）
    /// </summary>
    public class OledbXlsSheetInfo
    {
        public string TABLE_NAME { get; set; }
    }

    /// <summary>
    /// 读取Excel工作表。Jet OLE DB 驱动在此平台不存在，由 NPOI 读取，名称与结果保持不变。
    /// </summary>
    public static class MicrosoftOledbXls
    {
        public static ValueText<IList<OledbXlsSheetInfo>> ListExcelSheets_Jet(string fileName)
        {
            try
            {
                IWorkbook book = Open(fileName);
                IList<OledbXlsSheetInfo> list = new List<OledbXlsSheetInfo>();
                for (int i = 0; i < book.NumberOfSheets; i++)
                    list.Add(new OledbXlsSheetInfo { TABLE_NAME = book.GetSheetName(i) + "$" });
                return new ValueText<IList<OledbXlsSheetInfo>>(list);
            }
            catch (Exception ex)
            {
                return new ValueText<IList<OledbXlsSheetInfo>>(null, ex.Message);
            }
        }

        /// <summary>
        /// 读入工作表，首行为列名（空的列名为 F1、F2...）
        /// </summary>
        public static ValueText<DataTable> LoadExcelData_Jet(string fileName, string tableName)
        {
            try
            {
                string sheetName = tableName.EndsWith("$") ? tableName.Substring(0, tableName.Length - 1) : tableName;
                ISheet sheet = Open(fileName).GetSheet(sheetName);
                if (sheet == null)
                    return new ValueText<DataTable>(null, "文件中没有工作表：" + tableName);

                DataTable table = new DataTable(tableName);
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                int columns = 0;
                foreach (IRow row in sheet)
                    columns = Math.Max(columns, row.LastCellNum);
                for (int c = 0; c < columns; c++)
                {
                    string name = header == null ? null : Text(header.GetCell(c));
                    table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? "F" + (c + 1) : name, typeof(string));
                }
                for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    DataRow dr = table.NewRow();
                    for (int c = 0; row != null && c < columns; c++)
                    {
                        string text = Text(row.GetCell(c));
                        if (text != null)
                            dr[c] = text;
                    }
                    table.Rows.Add(dr);
                }
                return new ValueText<DataTable>(table);
            }
            catch (Exception ex)
            {
                return new ValueText<DataTable>(null, ex.Message);
            }
        }

        private static IWorkbook Open(string fileName)
        {
            using (FileStream file = File.OpenRead(fileName))
                return WorkbookFactory.Create(file);
        }

        private static string Text(ICell cell)
        {
            if (cell == null)
                return null;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric: return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                case CellType.String: return cell.StringCellValue == "" ? null : cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue.ToString();
                default: return null;
            }
        }
    }
}
