/*
 * Builds a tree, cached per T, from T's public nested classes and const int fields marked with
 * ConstNodeAttribute. GetTree builds it lazily through BuildGroup, which uses AddChildren to
 * collect leaves, recurse into marked nested classes and flatten unmarked ones into the current
 * group. Each node carries the union of its own business scenes and its ancestors', and IsEnabled
 * tests a scene against that set. GetDescription searches leaves only, by constant value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TorsaRen.Framework
{
    /// <summary>
    /// 常量树节点的说明：类为分组，int常量为功能代码
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public class ConstNodeAttribute : Attribute
    {
        public string Text { get; set; }
        public int Sequence { get; set; }
        public string ToolTipText { get; set; }

        /// <summary>
        /// 可用的业务场景
        /// </summary>
        public int[] EnabledBizScene { get; set; }
    }

    public class ConstTreeNode
    {
        /// <summary>
        /// 常量值，分组为0
        /// </summary>
        public int Id { get; set; }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        public int Sequence { get; set; }

        /// <summary>
        /// 自身与各上级所标业务场景的并集，都未标时为null
        /// </summary>
        public int[] EnabledBizScene { get; set; }
        public IList<ConstTreeNode> Items { get; set; }

        /// <summary>
        /// 在业务场景bizScene中是否可用；未标场景的在任何场景都可用
        /// </summary>
        public bool IsEnabled(int bizScene)
        {
            // Null means no level from the root down to this node restricts scenes.
            return EnabledBizScene == null || Array.IndexOf(EnabledBizScene, bizScene) >= 0;
        }
    }

    /// <summary>
    /// 由T的嵌套类与int常量上的[ConstNode]构成的树；同级按Sequence排序（相同时按声明次序），
    /// 未标[ConstNode]的嵌套类，其常量归入上级
    /// </summary>
    public static class ConstTree<T>
    {
        private static ConstTreeNode Tree;

        public static ConstTreeNode GetTree()
        {
            // The static field is separate for each closed generic type. The root may carry no
            // attribute, in which case its Text falls back to the type name.
            return Tree ?? (Tree = BuildGroup(typeof(T), (ConstNodeAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ConstNodeAttribute)), null));
        }

        /// <summary>
        /// 按常量值找节点，没有时为null
        /// </summary>
        public static ConstTreeNode GetDescription(int id)
        {
            return Find(GetTree().Items, id);
        }

        private static ConstTreeNode Find(IList<ConstTreeNode> items, int id)
        {
            foreach (ConstTreeNode node in items)
            {
                // Only leaves match, because groups have Items and Id 0, so a constant whose value
                // is 0 is still found. When values repeat, the first leaf in tree order wins.
                if (node.Id == id && node.Items == null) return node;
                ConstTreeNode rt = node.Items == null ? null : Find(node.Items, id);
                if (rt != null) return rt;
            }
            return null;
        }

        private static ConstTreeNode BuildGroup(Type type, ConstNodeAttribute attr, int[] parentScene)
        {
            ConstTreeNode node = NewNode(attr, 0, parentScene);
            if (node.Text == null) node.Text = type.Name;
            var items = new List<ConstTreeNode>();
            AddChildren(items, type, node.EnabledBizScene);
            // Pairing each node with its index sorts by Sequence and then by collection order:
            // sequences [2,0,2] at indexes 0,1,2 come out in the order 1,0,2.
            node.Items = items.Select((x, i) => new { x, i }).OrderBy(a => a.x.Sequence).ThenBy(a => a.i).Select(a => a.x).ToList();
            return node;
        }

        private static void AddChildren(List<ConstTreeNode> items, Type type, int[] scene)
        {
            // GetFields returns no guaranteed order, so MetadataToken order stands in for
            // declaration order.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).OrderBy(x => x.MetadataToken))
            {
                var attr = (ConstNodeAttribute)Attribute.GetCustomAttribute(field, typeof(ConstNodeAttribute));
                // Only const int fields become leaves; marked static readonly fields or fields of
                // other types are skipped. Leaves are added before any nested groups and are
                // reordered only by the sort in BuildGroup.
                if (attr != null && field.IsLiteral && field.FieldType == typeof(int))
                {
                    ConstTreeNode leaf = NewNode(attr, (int)field.GetRawConstantValue(), scene);
                    items.Add(leaf);
                }
            }
            foreach (Type nested in type.GetNestedTypes(BindingFlags.Public).OrderBy(x => x.MetadataToken))
            {
                var attr = (ConstNodeAttribute)Attribute.GetCustomAttribute(nested, typeof(ConstNodeAttribute));
                if (attr != null)
                    items.Add(BuildGroup(nested, attr, scene));
                else
                    AddChildren(items, nested, scene);
            }
        }

        private static ConstTreeNode NewNode(ConstNodeAttribute attr, int id, int[] parentScene)
        {
            int[] own = attr == null ? null : attr.EnabledBizScene;
            return new ConstTreeNode
            {
                Id = id,
                Text = attr == null ? null : attr.Text,
                ToolTipText = attr == null ? null : attr.ToolTipText,
                Sequence = attr == null ? 0 : attr.Sequence,
                EnabledBizScene = own == null ? parentScene : parentScene == null ? own : parentScene.Union(own).ToArray(),
            };
        }
    }
}
