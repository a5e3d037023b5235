/*
 * General helpers: a settable key/value pair, an event argument holding one typed value, and thin
 * subclasses of HashSet and Dictionary that add serialization support or a sizing factory.
 */
using System;
using System.Collections.Generic;

namespace TorsaRen.Extend
{
    [Serializable]
    public class KeyValue<TKey, TValue>
    {
        public KeyValue() { }
        public KeyValue(TKey key) { Key = key; }
        public KeyValue(TKey key, TValue value) { Key = key; Value = value; }

        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value) { Value = value; }

        public T Value { get; set; }
    }

    [Serializable]
    public class HashSet20<T> : HashSet<T>
    {
        public HashSet20() { }
        public HashSet20(IEnumerable<T> items) : base(items) { }
        /// <summary>
        /// Passes deserialization data to HashSet's own constructor so the [Serializable] subclass
        /// can be rebuilt by runtime serialization.
        /// </summary>
        protected HashSet20(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// 小数据量的字典
    /// </summary>
    public class ListDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// 按预计的数据量取合适的字典实现
        /// </summary>
        public static IDictionary<TKey, TValue> GetEfficientDict(int count)
        {
            // Whatever the count, the result is a plain Dictionary with that initial capacity; a
            // negative count throws ArgumentOutOfRangeException.
            return new Dictionary<TKey, TValue>(count);
        }
    }
}
