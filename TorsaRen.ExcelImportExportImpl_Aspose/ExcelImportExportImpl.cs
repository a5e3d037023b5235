/*
 * Exports and imports object lists as Excel workbooks with Aspose.Cells, using reflection. Each
 * type maps to a worksheet named by its ExcelSheet attribute, or by its type name if it has none,
 * and each property with ExcelColumn maps to the column whose title is in row 0. Export writes the
 * titles, then one row per item. Import finds the sheet, maps titles to column indexes, checks
 * that every column is present, then builds an object per row by converting cell text. The
 * single-type Plane methods wrap the Heterogeneity ones, and the usual failures come back as
 * ValueText text instead of exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Aspose.Cells;
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExportImpl_Aspose {
	/// <summary>
	/// 类型按 [ExcelSheet] 对应工作表，属性按 [ExcelColumn] 对应首行的列标题
	/// </summary>
	public class ExcelImportExportImpl:IExcelImportExport {
		public ValueText<bool> ExportPlane<T>(string fileName,IList<T> values) {
			// The column layout comes from T, not from the runtime types of the items.
			return Export(fileName,new Type[] { typeof(T) },new IEnumerable[] { values });
		}
		public ValueText<bool> ExportHeterogeneity(string fileName,IList<IList> lists) {
			var types=new List<Type>();
			foreach(IList list in lists) {
				// 元素类型取自列表的泛型类型，空列表也得到带列标题的模版
				Type type=ElementType(list);
				// Null when the list implements no IList<>, e.g. an ArrayList.
				if(type==null)
					return new ValueText<bool>(false,"无法确定列表的元素类型："+list.GetType().Name);
				types.Add(type);
			}
			// types[k] and lists[k] must stay in the same order, because Export pairs them by
			// index.
			return Export(fileName,types,new List<IEnumerable>(lists));
		}
		private ValueText<bool> Export(string fileName,IList<Type> types,IList<IEnumerable> rowLists) {
			try {
				var workbook=new Workbook();
				// Removing the default sheet means only the typed sheets end up in the file.
				workbook.Worksheets.Clear();
				for(int k=0;k<types.Count;k++) {
					// Add returns the new sheet's index.
					var sheet=workbook.Worksheets[workbook.Worksheets.Add()];
					sheet.Name=SheetName(types[k]);
					var columns=Columns(types[k]);
					for(int j=0;j<columns.Count;j++)
						sheet.Cells[0,j].PutValue(columns[j].Key);
					int i=0;
					foreach(object item in rowLists[k]) {
						// i is increased before writing, so the first item goes to row 1, under
						// the titles in row 0.
						i=i+1;
						for(int j=0;j<columns.Count;j++) {
							// A null value leaves the cell empty, and import reads an empty cell
							// as "not set", so the property keeps its default.
							object value=columns[j].Value.GetValue(item,null);
							// 数值写为数值，文本原样写入（"01"仍为"01"）
							if(value!=null)
								sheet.Cells[i,j].PutValue(Convert.ToString(value,CultureInfo.InvariantCulture),!(value is string));
						}
					}
				}
				workbook.Save(fileName);
				return new ValueText<bool>(true);
			} catch(Exception ex) {
				return new ValueText<bool>(false,ex.Message);
			}
		}

		public ValueText<IList<T>> ImportPlane<T>(string fileName) where T:new() {
			var result=ImportHeterogeneity(fileName,new Type[] { typeof(T) });
			// On failure Value is null and Text holds the error; the cast works because the list
			// was built as List<T>.
			return new ValueText<IList<T>>(result.Value==null?null:(IList<T>)result.Value[0],result.Text);
		}
		public ValueText<IList<IList>> ImportHeterogeneity(string fileName,IList<Type> types) {
			Workbook workbook;
			try {
				// A file that cannot be opened is reported in the text, not thrown.
				workbook=new Workbook(fileName);
			} catch(Exception ex) {
				return new ValueText<IList<IList>>(null,ex.Message);
			}
			IList<IList> lists=new List<IList>();
			foreach(Type type in types) {
				// A real List<type> is built so that callers can cast it to IList<T>, as
				// ImportPlane and FindTList do.
				var list=(IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
				string error=Read(workbook,type,list);
				// The first failing type stops the import, and lists already read are discarded.
				if(error!=null)
					return new ValueText<IList<IList>>(null,error);
				lists.Add(list);
			}
			return new ValueText<IList<IList>>(lists);
		}
		/// <summary>
		/// 读入类型的工作表，每个 [ExcelColumn] 列都必须有；返回错误信息，成功为null
		/// </summary>
		private static string Read(Workbook workbook,Type type,IList list) {
			string sheetName=SheetName(type);
			var sheet=workbook.Worksheets[sheetName];
			if(sheet==null)
				return "文件中没有工作表："+sheetName;
			var titles=new Dictionary<string,int>();
			int maxColumn=sheet.Cells.MaxDataColumn;
			for(int j=0;j<=maxColumn;j++) {
				// Titles are trimmed; blank ones are ignored, and for a repeated title the
				// leftmost column is used.
				string title=sheet.Cells[0,j].StringValue.Trim();
				if(title!=""&&!titles.ContainsKey(title))
					titles.Add(title,j);
			}
			var columns=Columns(type);
			// Matching is ordinal and case-sensitive; extra columns in the sheet are ignored, and
			// column order does not matter.
			foreach(var column in columns)
				if(!titles.ContainsKey(column.Key))
					return "工作表<"+sheetName+">缺少列："+column.Key;
			int maxRow=sheet.Cells.MaxDataRow;
			// Rows 1..MaxDataRow are read, so a blank row in between still adds an object with
			// default values.
			for(int i=1;i<=maxRow;i++) {
				object item=Activator.CreateInstance(type);
				foreach(var column in columns) {
					string text=sheet.Cells[i,titles[column.Key]].StringValue;
					// An empty cell leaves the value set by the parameterless constructor.
					if(text=="")
						continue;
					// A Nullable property converts to its underlying type, e.g. "12" for an int?
					// becomes 12.
					Type target=Nullable.GetUnderlyingType(column.Value.PropertyType)??column.Value.PropertyType;
					try {
						// Conversion uses the invariant culture, so "1.5" parses as a decimal
						// point everywhere; text such as "abc" for an int fails, and its row is
						// reported as i+1, the row number Excel shows.
						column.Value.SetValue(item,target==typeof(string)?text:Convert.ChangeType(text,target,CultureInfo.InvariantCulture),null);
					} catch(Exception ex) when(ex is FormatException||ex is OverflowException||ex is InvalidCastException) {
						return "工作表<"+sheetName+">第"+(i+1)+"行，列<"+column.Key+">的值无效："+text;
					}
				}
				list.Add(item);
			}
			return null;
		}

		/// <summary>
		/// Matches the exact element type only, returns the first match, and gives null when
		/// nothing matches.
		/// </summary>
		public IList<T> FindTList<T>(IList<IList> lists) {
			foreach(IList list in lists)
				if(ElementType(list)==typeof(T))
					return (IList<T>)list;
			return null;
		}

		private static Type ElementType(IList list) {
			// For a List<T> this finds IList<T> and returns T.
			foreach(Type face in list.GetType().GetInterfaces())
				if(face.IsGenericType&&face.GetGenericTypeDefinition()==typeof(IList<>))
					return face.GetGenericArguments()[0];
			return null;
		}
		private static string SheetName(Type type) {
			var sheet=(ExcelSheetAttribute)Attribute.GetCustomAttribute(type,typeof(ExcelSheetAttribute));
			// Without the attribute the sheet takes the class name, e.g. VcSqdLsnCountItem.
			return sheet==null?type.Name:sheet.Name;
		}
		/// <summary>
		/// 带 [ExcelColumn] 的属性，按声明顺序：列标题 - 属性
		/// </summary>
		private static IList<KeyValuePair<string,PropertyInfo>> Columns(Type type) {
			var columns=new List<KeyValuePair<string,PropertyInfo>>();
			// The order of this list sets the column order on export; import ignores order and
			// matches by title.
			foreach(PropertyInfo property in type.GetProperties()) {
				var column=(ExcelColumnAttribute)Attribute.GetCustomAttribute(property,typeof(ExcelColumnAttribute));
				if(column!=null)
					columns.Add(new KeyValuePair<string,PropertyInfo>(column.Title,property));
			}
			return columns;
		}
	}
}
