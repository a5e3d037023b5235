/*
 * Decides which properties of T become grid columns. GetColumns gathers T's public instance
 * properties first, then each interface's, each set sorted by MetadataToken. It asks the providers
 * in array order and keeps the first non-null attribute. It then drops scene-specific columns for
 * other scenes and repeated names, and finally sorts stably by Sequence. The two providers map
 * either a property's own column attribute or its ExcelColumn title.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;

namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// 由属性取得某种特性，没有时返回null
    /// </summary>
    public interface IAttributeProvider<TAttribute> where TAttribute : Attribute
    {
        TAttribute GetAttribute(PropertyInfo property);
    }

    /// <summary>
    /// 属性自身声明的[GridBindColumn]（含[GridBindBizScene]）
    /// </summary>
    public class AttributeProviderOrmProperty2GridBindColumn : IAttributeProvider<GridBindColumnAttribute>
    {
        public GridBindColumnAttribute GetAttribute(PropertyInfo property)
        {
            // Passing inherit true also finds the attribute on overridden base properties, and
            // GridBindBizSceneAttribute matches because it derives from the requested type.
            return (GridBindColumnAttribute)Attribute.GetCustomAttribute(property, typeof(GridBindColumnAttribute), true);
        }
    }

    /// <summary>
    /// 以[ExcelColumn]的标题作为表格列
    /// </summary>
    public class AttributeProviderExcelColumn2GridBindColumn : IAttributeProvider<GridBindColumnAttribute>
    {
        public GridBindColumnAttribute GetAttribute(PropertyInfo property)
        {
            var excel = (ExcelColumnAttribute)Attribute.GetCustomAttribute(property, typeof(ExcelColumnAttribute), true);
            // Only Title is carried over, so Sequence is 0, ReadOnly is false and Width is 0,
            // which leaves the grid's default width.
            return excel == null ? null : new GridBindColumnAttribute { Title = excel.Title };
        }
    }

    /// <summary>
    /// 决定类型T的哪些属性成为表格列
    /// </summary>
    public interface IGridBindColumnMng<T>
    {
        /// <summary>
        /// 业务场景bizSceneId下的列（属性与列特性），已按Sequence排序
        /// </summary>
        IList<KeyValue<PropertyInfo, GridBindColumnAttribute>> GetColumns(int bizSceneId);
    }

    /// <summary>
    /// T及其所实现接口的属性，依次询问各特性提供者，取第一个非空的作为列；
    /// [GridBindBizScene]列只在其场景中出现；同名属性只取第一个
    /// </summary>
    public class GridBindColumnMngImplV1<T> : IGridBindColumnMng<T>
    {
        private readonly IAttributeProvider<GridBindColumnAttribute>[] Providers;

        public GridBindColumnMngImplV1(IAttributeProvider<GridBindColumnAttribute>[] providers)
        {
            Providers = providers;
        }

        public IList<KeyValue<PropertyInfo, GridBindColumnAttribute>> GetColumns(int bizSceneId)
        {
            var properties = new List<PropertyInfo>(SortedProperties(typeof(T)));
            // Interface properties come after the class's own, so when names collide the class
            // property wins.
            foreach (Type face in typeof(T).GetInterfaces())
                properties.AddRange(SortedProperties(face));

            var names = new HashSet<string>();
            var rt = new List<KeyValue<PropertyInfo, GridBindColumnAttribute>>();
            foreach (PropertyInfo p in properties)
            {
                // Indexers are skipped. A name is recorded only after its property yields a
                // column, so a property dropped for lacking an attribute or for a wrong scene does
                // not block a later one with the same name.
                if (p.GetIndexParameters().Length > 0 || names.Contains(p.Name)) continue;
                GridBindColumnAttribute attr = null;
                foreach (var provider in Providers)
                    if ((attr = provider.GetAttribute(p)) != null) break;
                if (attr == null) continue;
                var scene = attr as GridBindBizSceneAttribute;
                // A plain column attribute appears in every scene.
                if (scene != null && scene.BizSceneId != bizSceneId) continue;
                names.Add(p.Name);
                rt.Add(new KeyValue<PropertyInfo, GridBindColumnAttribute>(p, attr));
            }
            // 稳定排序：Sequence相同的保持声明次序
            var indexed = new List<KeyValue<int, KeyValue<PropertyInfo, GridBindColumnAttribute>>>();
            for (int i = 0; i < rt.Count; i++)
                indexed.Add(new KeyValue<int, KeyValue<PropertyInfo, GridBindColumnAttribute>>(i, rt[i]));
            // Sequences [5,0,5] at positions 0,1,2 sort to positions 1,0,2.
            indexed.Sort((a, b) => a.Value.Value.Sequence != b.Value.Value.Sequence
                ? a.Value.Value.Sequence.CompareTo(b.Value.Value.Sequence) : a.Key.CompareTo(b.Key));
            return indexed.Select(x => x.Value).ToList();
        }

        private static PropertyInfo[] SortedProperties(Type type)
        {
            PropertyInfo[] rt = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            Array.Sort(rt, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            return rt;
        }
    }
}
