/*
 * Represents a class slot as day, section of the day and order within the section, and packs it
 * into one integer as Day*100 + Section*10 + SectionsOrder, which serves as the hash code and as
 * the value for comparison with an int. Valid slots span 14 days, sections up to Evening and
 * orders 1 to 6. The default value has order 0, so it is never Enabled, and GetNext and
 * GetPrevious return it as their out-of-range result.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using System.Xml.Serialization;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 代表一个部的一天之内的某一节的某一次序的时间。
    /// </summary>
    [Serializable]
    public struct VcTime
    {
        public int Day;
        public DaysSection Section;
        public int SectionsOrder;


        /// <summary>
        /// Decodes the Int32Value form: for 324, Day is 324/100 = 3, and the tens and units digits
        /// give Section 2 and order 4.
        /// </summary>
        public VcTime(int value)
        {
            Day = value / 100;
            Section = (DaysSection)ExMath.GetDecimalBit(value, 1);
            SectionsOrder = ExMath.GetDecimalBit(value, 0);
        }

        public bool Enabled
        {
            get
            {
                // Days 0 to 13 cover two weeks, matching DayToText and EachTime.
                return this.Day >= 0 && this.Day < 14 && this.Section >= 0 && this.Section <= DaysSection.Evening &&
                    this.SectionsOrder >= 1 && this.SectionsOrder <= 6;
            }
        }

        public int Int32Value
        {
            // The packing needs Section and SectionsOrder to stay below 10 so their digits do not
            // collide.
            get { return this.Day * 100 + ((int)this.Section) * 10 + this.SectionsOrder; }
            set
            {
                this.Day = value / 100;
                this.Section = (DaysSection)ExMath.GetDecimalBit(value, 1);
                this.SectionsOrder = ExMath.GetDecimalBit(value, 0);
            }
        }


        public static bool operator ==(VcTime left, VcTime right)
        {
            return left.Day == right.Day && left.Section == right.Section && left.SectionsOrder == right.SectionsOrder;
        }

        /// <summary>
        /// Compares the packed form, so Day 3, Section 0, order 5 equals the int 305.
        /// </summary>
        public static bool operator ==(VcTime left, int right)
        {
            return left.Int32Value == right;
        }

        public static bool operator !=(VcTime left, VcTime right)
        {
            return !(left == right);
        }

        public static bool operator !=(VcTime left, int right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Only a boxed VcTime can be equal here; a boxed int is not, even when == with that int
        /// would be true.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is VcTime)
                return this == (VcTime)obj;
            return false;
        }

        public override int GetHashCode()
        {
            return this.Int32Value;
        }

        public override string ToString()
        {
            return "周" + this.Day + "_" + this.Section.GetDescription() + " " + this.SectionsOrder;
        }

        public VcTime GetNext()
        {
            // Moves only within the same day and section; after order 6 the default VcTime is
            // returned, which callers can detect through Enabled.
            if (this.SectionsOrder < 6)
                return new VcTime {
                    Day = Day,
                    Section = this.Section,
                    SectionsOrder = SectionsOrder + 1
                };
            return new VcTime();
        }

        public VcTime GetPrevious()
        {
            if (this.SectionsOrder > 1)
                return new VcTime
                {
                    Day = Day,
                    Section = this.Section,
                    SectionsOrder = SectionsOrder - 1
                };
            return new VcTime();
        }

        public static string DayToText(int day, ScheduleRecycleMode recycleMode)
        {
            // Days 0 to 6 are the first week and 7 to 13 the second; day % 7 is cast to DayOfWeek,
            // where 0 is Sunday, so day 8 in SDWeeks gives 双 plus Monday's text.
            if (recycleMode == ScheduleRecycleMode.SDWeeks)
                return (day < 7 ? "单" : "双") + ExDateTime.DayOfWeekToChiese((DayOfWeek)(day % 7), "周");
            else if (recycleMode == ScheduleRecycleMode.DoubleWeeks)
                return (day < 7 ? "大" : "小") + ExDateTime.DayOfWeekToChiese((DayOfWeek)(day % 7), "周");
            else
                return ExDateTime.DayOfWeekToChiese((DayOfWeek)(day % 7), "周");
        }

        public static IEnumerable<VcTime> EachTime()
        {
            // Yields every Enabled slot in ascending Int32Value order.
            for (int tday = 0; tday < 14; tday++)
                for (int tsec = 0; tsec <= (int)DaysSection.Evening; tsec++)
                    for (int tord = 1; tord <= 6; tord++)
                    {
                        var vt = new VcTime();
                        vt.Day = tday;
                        vt.Section = (DaysSection)tsec;
                        vt.SectionsOrder = tord;
                        yield return vt;
                    }
        }
    }
}
