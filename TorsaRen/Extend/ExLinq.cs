using System;
using System.Collections.Generic;
using Linq = System.Linq.Enumerable;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 常用的查询运算；对IList调用Where时结果仍为IList
    /// </summary>
    public static class ExLinq
    {
        public static IEnumerable<T> Where<T>(this IEnumerable<T> source, Func<T, bool> predicate) => Linq.Where(source, predicate);
        public static IList<T> Where<T>(this IList<T> source, Func<T, bool> predicate) => Linq.ToList(Linq.Where(source, predicate));
        public static IEnumerable<TResult> Select<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector) => Linq.Select(source, selector);
        public static List<T> ToList<T>(this IEnumerable<T> source) => Linq.ToList(source);
        public static Dictionary<TKey, T> ToDictionary<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector) => Linq.ToDictionary(source, keySelector);
        public static T FirstOrDefault<T>(this IEnumerable<T> source, Func<T, bool> predicate) => Linq.FirstOrDefault(source, predicate);
        public static T First<T>(this IEnumerable<T> source, Func<T, bool> predicate) => Linq.First(source, predicate);
        public static bool Any<T>(this IEnumerable<T> source, Func<T, bool> predicate) => Linq.Any(source, predicate);
        public static int Count<T>(this IEnumerable<T> source, Func<T, bool> predicate) => Linq.Count(source, predicate);
        public static IEnumerable<T> OrderBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector) => Linq.OrderBy(source, keySelector);
        public static IEnumerable<T> Union<T>(this IEnumerable<T> first, IEnumerable<T> second) => Linq.Union(first, second);
    }

    public static class SGLinq
    {
        public static bool Any<T>(IEnumerable<T> source, Func<T, bool> predicate) => Linq.Any(source, predicate);

        /// <summary>
        /// 第一个符合条件的位置，没有时为-1
        /// </summary>
        public static int IndexOf<T>(this IList<T> source, Func<T, bool> predicate)
        {
            for (int i = 0; i < source.Count; i++)
                if (predicate(source[i])) return i;
            return -1;
        }

        public static Dictionary<TKey, T> ToDictionary<TKey, T>(IEnumerable<T> source, Func<T, TKey> keySelector) => Linq.ToDictionary(source, keySelector);

        public static HashSet20<TKey> ToHashSet<T, TKey>(this IEnumerable<T> source, Func<T, TKey> selector) => new HashSet20<TKey>(Linq.Select(source, selector));

        public static HashSet20<T> ToHashSet<T>(this IEnumerable<T> source) => new HashSet20<T>(source);
    }
}
