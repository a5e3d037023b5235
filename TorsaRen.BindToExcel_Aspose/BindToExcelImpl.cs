/*
 * Exports a DataSet, a single DataTable or a two-dimensional string array to an Excel workbook
 * built with Aspose.Cells. Each input kind has two public overloads, one saving to a file and one
 * returning a MemoryStream. Both forward to a private method that takes the stream by ref. Each
 * call builds a fresh workbook, so no state is shared between calls.
 */
using System.Data;
using System.IO;
using Aspose.Cells;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace TorsaRen.BindToExcel_Aspose {
	public class BindToExcelImpl:IBindToExcel {
		public ValueText<bool> DataSetToExcel(DataSet data,string excelFileName) {
			MemoryStream stream=null;
			return DataSetToExcel(data,excelFileName,ref stream);
		}
		public MemoryStream DataSetToExcel(DataSet data) {
			MemoryStream stream=null;
			DataSetToExcel(data,null,ref stream);
			return stream;
		}
		/// <summary>
		/// The worksheet list is cleared first so the workbook holds only the sheets added here.
		/// </summary>
		private ValueText<bool> DataSetToExcel(DataSet data,string excelFileName,ref MemoryStream stream) {
			var workbook=new Workbook();
			workbook.Worksheets.Clear();
			// One worksheet per table, in the order of data.Tables, named after its table.
			foreach(DataTable t in data.Tables) {
				var sheet=workbook.Worksheets[workbook.Worksheets.Add()];
				sheet.Name=t.TableName;
				int i=0;
				foreach(DataColumn dc in t.Columns) {
					sheet.Cells[0,i++].PutValue(dc.ColumnName);
				}
				i=0;
				// i is raised before writing, so data rows start at sheet row 1 under the header
				// in row 0; two rows land in sheet rows 1 and 2.
				foreach(DataRow row in t.Rows) {
					i=i+1;
					// DBNull values pass this check and are written as the text from
					// DBNull.ToString().
					for(int j=0;j<t.Columns.Count;j++)
						if(row[j]!=null)
							sheet.Cells[i,j].PutValue(row[j].ToString(),true);
				}
			}
			// A null or empty file name fills the ref stream; otherwise the workbook goes to disk
			// and stream stays null.
			if(string.IsNullOrEmpty(excelFileName))
				stream=workbook.SaveToStream();
			else
				workbook.Save(excelFileName);
			// The result is true whenever no exception escapes.
			return new ValueText<bool>(true);
		}

		public ValueText<bool> DataTableToExcel(DataTable data,string excelFileName) {
			MemoryStream stream=null;
			return DataTableToExcel(data,excelFileName,ref stream);
		}
		public MemoryStream DataTableToExcel(DataTable data) {
			MemoryStream stream=null;
			DataTableToExcel(data,null,ref stream);
			return stream;
		}
		/// <summary>
		/// Same layout as the DataSet version, but for a single sheet.
		/// </summary>
		private ValueText<bool> DataTableToExcel(DataTable data,string excelFileName,ref MemoryStream stream) {
			var workbook=new Workbook();
			workbook.Worksheets.Clear();
			var sheet=workbook.Worksheets[workbook.Worksheets.Add()];
			sheet.Name=data.TableName;
			int i=0;
			foreach(DataColumn dc in data.Columns) {
				sheet.Cells[0,i++].PutValue(dc.ColumnName);
			}
			i=0;
			foreach(DataRow row in data.Rows) {
				i=i+1;
				for(int j=0;j<data.Columns.Count;j++)
					if(row[j]!=null)
						sheet.Cells[i,j].PutValue(row[j].ToString(),true);
			}
			if(string.IsNullOrEmpty(excelFileName))
				stream=workbook.SaveToStream();
			else
				workbook.Save(excelFileName);
			return new ValueText<bool>(true);
		}
		
		public ValueText<bool> ArrayToExcel(string[,] data,string excelFileName) {
			MemoryStream stream=null;
			return ArrayToExcel(data,excelFileName,ref stream);
		}
		public MemoryStream ArrayToExcel(string[,] data) {
			MemoryStream stream=null;
			ArrayToExcel(data,null,ref stream);
			return stream;
		}
		private ValueText<bool> ArrayToExcel(string[,] data,string excelFileName,ref MemoryStream stream) {
			var workbook=new Workbook();
			workbook.Worksheets.Clear();
			var sheet=workbook.Worksheets[workbook.Worksheets.Add()];
			sheet.Name="";
			// Dimension 0 gives rows and dimension 1 columns. There is no header row, so data[0,0]
			// goes to the top-left cell.
			int iColLength=data.GetLength(1);
			int iRowLength=data.GetLength(0);
			int i=0;
			while(i<iRowLength) {
				int j=0;
				while(j<iColLength) {
					sheet.Cells[i,j].PutValue(data[i,j],true);
					j=j+1;
				}
				i++;
			}

			if(string.IsNullOrEmpty(excelFileName))
				stream=workbook.SaveToStream();
			else
				workbook.Save(excelFileName);
			return new ValueText<bool>(true);
		}
	}
}
