/*
 * Checks that BindToExcelImpl.DataSetToExcel writes each DataTable of a DataSet to a sheet named
 * after the table. Column names must go in row 0 and data from row 1 on. The test reads the
 * written file back with NPOI's HSSF reader and checks names, headers and cells.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using TorsaRen.BindToExcel_Aspose;
using Xunit;

namespace SimpleVC.Tests
{
    public class BindToExcelTests
    {
        [Fact]
        public void DataSetToExcel_WritesOneSheetPerTableWithHeaderRowAndCells()
        {
            var data = new DataSet();
            var squads = data.Tables.Add("班级课表");
            squads.Columns.Add("班级");
            squads.Columns.Add("周一 1");
            squads.Rows.Add("一(1)班", "语文");
            // The text "12" is expected back as a numeric cell, so the writer must store
            // number-like strings as numbers.
            squads.Rows.Add("一(2)班", "12");
            var teachers = data.Tables.Add("教师课表");
            teachers.Columns.Add("教师");
            teachers.Rows.Add("张老师");
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");

            var result = new BindToExcelImpl().DataSetToExcel(data, file);

            Assert.True(result.Value);
            using (var stream = File.OpenRead(file))
            {
                var book = new HSSFWorkbook(stream);
                // One sheet per table, including the table that has a single column.
                Assert.Equal(2, book.NumberOfSheets);
                var sheet = book.GetSheet("班级课表");
                Assert.Equal("班级", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("周一 1", sheet.GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("一(1)班", sheet.GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal("语文", sheet.GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal(12d, sheet.GetRow(2).GetCell(1).NumericCellValue);
                Assert.Equal("张老师", book.GetSheet("教师课表").GetRow(1).GetCell(0).StringCellValue);
            }
            File.Delete(file);
        }
    }
}
