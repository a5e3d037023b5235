/*
 * Attributes naming a class's worksheet and a property's column title; both values are set only as
 * named arguments.
 */
using System;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// 类型对应的工作表名
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExcelSheetAttribute : Attribute
    {
        /// <summary>
        /// Stays null unless the attribute is written with Name = ... .
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 属性对应的列标题
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcelColumnAttribute : Attribute
    {
        public string Title { get; set; }
    }
}
