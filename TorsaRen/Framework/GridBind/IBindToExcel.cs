/*
 * Export contract that turns a DataSet, DataTable or string array into a workbook. The file
 * overloads report success and a message through ValueText<bool>, while the stream overloads
 * return the workbook in memory.
 */
using System.Data;
using System.IO;
using TorsaRen.Extend;

namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// 把表格数据写成Excel文件；文件名为空时返回内存中的工作簿
    /// </summary>
    public interface IBindToExcel
    {
        ValueText<bool> DataSetToExcel(DataSet data, string excelFileName);
        MemoryStream DataSetToExcel(DataSet data);
        ValueText<bool> DataTableToExcel(DataTable data, string excelFileName);
        MemoryStream DataTableToExcel(DataTable data);
        ValueText<bool> ArrayToExcel(string[,] data, string excelFileName);
        MemoryStream ArrayToExcel(string[,] data);
    }
}
