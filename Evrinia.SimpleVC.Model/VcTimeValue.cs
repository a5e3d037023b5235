/*
 * Pairs a time with a value, and stores one value for each possible time in a fixed array that is
 * indexed by time.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 时间与其值
    /// </summary>
    [Serializable]
    public class VcTimeValue<T>
    {
        public VcTime Time { get; set; }
        public T Value { get; set; }
    }

    /// <summary>
    /// 每个时间(VcTime.EachTime的336个)一个值。按VcTime或其Int32Value索引；
    /// 无效时间读出default(T)，写入被忽略
    /// </summary>
    [Serializable]
    public class VcTimeValueMatrix<T>
    {
        /// <summary>
        /// 14 days times 24 periods a day (4 sections of 6 periods) gives 336 slots.
        /// </summary>
        private readonly T[] Values = new T[14 * 24];

        private static int IndexOf(VcTime time)
        {
            // For example, day 8, Afternoon (2), period 3 gives 8*24 + 2*6 + 3 - 1 = 206; a time
            // that is not enabled gives -1, which the indexers treat as missing.
            return time.Enabled ? time.Day * 24 + (int)time.Section * 6 + time.SectionsOrder - 1 : -1;
        }

        public T this[VcTime time]
        {
            get
            {
                int i = IndexOf(time);
                return i < 0 ? default(T) : Values[i];
            }
            set
            {
                int i = IndexOf(time);
                if (i >= 0) Values[i] = value;
            }
        }

        public T this[int timeValue]
        {
            // An int index is converted through VcTime, so it follows the same rules for invalid
            // times.
            get { return this[new VcTime(timeValue)]; }
            set { this[new VcTime(timeValue)] = value; }
        }
    }
}
