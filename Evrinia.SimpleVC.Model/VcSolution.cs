/*
 * Turns a solution's time settings into a test for whether a time is enabled. The constructor
 * parses the section sizes and active days once from the comma-separated strings. TimeIsEnabled
 * checks a time against them, and EachTime filters every VcTime down to the enabled ones.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 方案的时间设置：按RecycleMode、SectionSizeArrRv、ActiveDayArrRv（编码见EnVCSolution）给出启用的时间
    /// </summary>
    public class VcSolution
    {
        /// <summary>
        /// Indexed by DaysSection, 0..3.
        /// </summary>
        private readonly int[] SectionSize = new int[4];
        private readonly bool[] ActiveDay = new bool[7];

        public VcSolution(EnVCSolution value)
        {
            Value = value;
            // Values after the fourth are ignored, and missing ones stay 0, which leaves that
            // section with no periods.
            int[] sizes = ParseInts(value.SectionSizeArrRv);
            for (int i = 0; i < sizes.Length && i < 4; i++)
                SectionSize[i] = sizes[i];
            // Days outside 0..6 are ignored, and repeated days change nothing.
            foreach (int day in ParseInts(value.ActiveDayArrRv))
                if (day >= 0 && day < 7) ActiveDay[day] = true;
        }

        public EnVCSolution Value { get; private set; }

        private static int[] ParseInts(string text)
        {
            var list = new List<int>();
            if (!string.IsNullOrEmpty(text))
                foreach (string s in text.Split(','))
                {
                    int v;
                    // Unparsable entries are dropped without leaving a gap, so later values move
                    // forward: "4,,4,0" parses to [4,4,0], which gives Morning 4 from the third
                    // entry.
                    if (int.TryParse(s.Trim(), out v)) list.Add(v);
                }
            return list.ToArray();
        }

        public bool TimeIsEnabled(int timeValue)
        {
            return TimeIsEnabled(new VcTime(timeValue));
        }

        /// <summary>
        /// 单周循环只用第一周(0..6)，其它循环方式两周都用
        /// </summary>
        public bool TimeIsEnabled(VcTime time)
        {
            if (!time.Enabled) return false;
            // Days 7..13 are the second week.
            if (time.Day >= 7 && Value.RecycleMode == ScheduleRecycleMode.SingleWeek) return false;
            // With the defaults "0,4,4,0" and "1,2,3,4,5": day 8, Morning, period 3 gives 8 % 7 =
            // 1, an active day, and 3 <= 4, so it is enabled; period 5 fails because 5 > 4, and
            // any period in Evening fails because that section's size is 0.
            return ActiveDay[time.Day % 7] && time.SectionsOrder <= SectionSize[(int)time.Section];
        }

        /// <summary>
        /// 启用的时间，按VcTime.EachTime的次序（天、节、次序）
        /// </summary>
        public IEnumerable<VcTime> EachTime()
        {
            // Filters lazily, so each enumeration checks the current settings again.
            foreach (VcTime t in VcTime.EachTime())
                if (TimeIsEnabled(t)) yield return t;
        }
    }
}
