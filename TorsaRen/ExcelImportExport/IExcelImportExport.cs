using System;
using System.Collections;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// 按 [ExcelSheet] 与 [ExcelColumn] 在Excel文件与类型化列表之间导入导出
    /// </summary>
    public interface IExcelImportExport
    {
        /// <summary>导出一个列表为一个工作表</summary>
        ValueText<bool> ExportPlane<T>(string fileName, IList<T> values);

        /// <summary>从T的工作表读入列表；失败时Value为null，Text为原因</summary>
        ValueText<IList<T>> ImportPlane<T>(string fileName) where T : new();

        /// <summary>导出多个类型化列表，每个一个工作表（空列表得到模版）</summary>
        ValueText<bool> ExportHeterogeneity(string fileName, IList<IList> lists);

        /// <summary>按类型读入多个工作表，每个类型一个列表</summary>
        ValueText<IList<IList>> ImportHeterogeneity(string fileName, IList<Type> types);

        /// <summary>找出元素类型为T的列表，没有则为null</summary>
        IList<T> FindTList<T>(IList<IList> lists);
    }
}
