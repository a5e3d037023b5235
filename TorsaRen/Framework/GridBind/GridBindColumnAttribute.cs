/*
 * Attributes that mark a property as a grid column with a title, order, read-only flag and width.
 * The subclass limits a column to one business scene, and GridBindColumnMngImplV1 recognizes it by
 * its type.
 */
using System;

namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// 属性绑定为表格列：标题、次序、只读、宽度
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridBindColumnAttribute : Attribute
    {
        public string Title { get; set; }
        public int Sequence { get; set; }
        public bool ReadOnly { get; set; }
        public int Width { get; set; }
    }

    /// <summary>
    /// 只在业务场景BizSceneId的表格中出现的列
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class GridBindBizSceneAttribute : GridBindColumnAttribute
    {
        public int BizSceneId { get; set; }
    }
}
