/*
 * Evaluates query conditions against objects by reflection. Each WhereNode names a property and
 * tests that property's value. WhereList combines its enabled nodes with AND, reading each
 * property by name from the object's runtime type. The provider interfaces return a per-user store
 * keyed by a user key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 一个查询条件：对象的PropertyName属性须符合本条件；未启用的条件不参与比较
    /// </summary>
    [Serializable]
    public abstract class WhereNode
    {
        public string PropertyName { get; set; }
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// 属性值是否符合条件
        /// </summary>
        public abstract bool IsMatch(object propertyValue);
    }

    /// <summary>
    /// 整数相等条件
    /// </summary>
    [Serializable]
    public class WhereNodeInt : WhereNode
    {
        public WhereNodeInt() { }
        public WhereNodeInt(string propertyName, long compareValue)
        {
            PropertyName = propertyName;
            CompareValue = compareValue;
        }

        public long CompareValue { get; set; }

        public override bool IsMatch(object propertyValue)
        {
            // A null value never matches. Values that Convert.ToInt64 cannot convert, such as
            // non-numeric strings, throw instead of returning false.
            return propertyValue != null && Convert.ToInt64(propertyValue) == CompareValue;
        }
    }

    /// <summary>
    /// 代码(编号)条件，取自下拉选择
    /// </summary>
    [Serializable]
    public class WhereNodeCodeInt : WhereNodeInt
    {
    }

    /// <summary>
    /// 查询条件列表，各条件之间为"与"的关系
    /// </summary>
    [Serializable]
    public class WhereList : List<WhereNode>
    {
        /// <summary>
        /// 按属性名取条件，没有时为null
        /// </summary>
        public WhereNode this[string propertyName]
        {
            // Returns the first node with that property name.
            get { return Find(x => x.PropertyName == propertyName); }
        }

        public void AddAndNode(WhereNode node)
        {
            Add(node);
        }

        /// <summary>
        /// 对象是否符合全部启用的条件；条件所指的属性不存在时视为不符合
        /// </summary>
        public bool IsMatch(object value)
        {
            foreach (WhereNode node in this)
            {
                // Disabled nodes are skipped, so an empty list, or one with every node disabled,
                // matches any object.
                if (!node.Enabled) continue;
                // The object must not be null, because its runtime type is read here.
                PropertyInfo p = value.GetType().GetProperty(node.PropertyName);
                if (p == null || !node.IsMatch(p.GetValue(value, null)))
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 用户层级的查询条件容器（上次退出时保存的查询条件）
    /// </summary>
    public interface IWhereRem
    {
    }

    public interface IWhereRemProvider
    {
        IWhereRem GetWhereRem(string userKey);
    }
}
