/*
 * Computes the geometry of a weekly schedule: one cell per enabled time of the solution, plus
 * header cells for days, sections and orders, all created through the two factory delegates in the
 * constructor. The constructor collects the distinct days, order keys and sections in ascending
 * order. Every assignment of Rect then splits the area into equal bands and moves each cell and
 * header to its band, and ToRect swaps the axes when sections and orders run as columns. Dispose
 * disposes every created cell and header that implements IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 课表格子布局：排课方案的每个启用时间一个格子，另有星期、节、次序的表头格子。
    /// sectionsOrderIsColumn 为 false 时星期为列、节次为行，为 true 时转置。
    /// </summary>
    public class ScheduleGrid<TCell> : IDisposable where TCell : IScheduleCell
    {
        VcSolution _Solution;
        bool _SectionsOrderIsColumn;
        Rectangle _Rect;
        // 按时间顺序的格子，及按时间的索引
        List<TCell> CellList = new List<TCell>();
        /// <summary>
        /// Lookup table for the indexer; CellList keeps the time order used by EachCell and Layout.
        /// </summary>
        Dictionary<VcTime, TCell> CellDict = new Dictionary<VcTime, TCell>();
        // 出现的星期、节次（Section*10+Order）与节，都按升序
        List<int> Days = new List<int>();
        /// <summary>
        /// A key's band along the order axis is its index here plus one, because band 0 is the
        /// header.
        /// </summary>
        List<int> Orders = new List<int>();
        /// <summary>
        /// Sorted, so section headers appear in the same ascending order as the order keys they
        /// span.
        /// </summary>
        List<DaysSection> Sections = new List<DaysSection>();
        List<IScheduleBorderCell> DayBorders = new List<IScheduleBorderCell>();
        List<IScheduleBorderCell> SectionBorders = new List<IScheduleBorderCell>();
        List<IScheduleBorderCell> OrderBorders = new List<IScheduleBorderCell>();

        public ScheduleGrid(EnVCSolution sln, bool sectionsOrderIsColumn, dlgNewBorderCell newBorderCell, dlgNewScheduleCell newScheduleCell)
        {
            // Wraps the entity in this grid's own VcSolution, which the Solution property exposes.
            _Solution = new VcSolution(sln);
            _SectionsOrderIsColumn = sectionsOrderIsColumn;
            foreach (VcTime t in _Solution.EachTime())
            {
                // The factory must return a TCell, otherwise this cast throws
                // InvalidCastException.
                TCell cell = (TCell)newScheduleCell(t);
                CellList.Add(cell);
                CellDict[t] = cell;
                if (!Days.Contains(t.Day)) Days.Add(t.Day);
                // Layout matches a key to a section by key / 10 == (int)section, and the order
                // header shows key % 10.
                if (!Orders.Contains(t.Int32Value % 100)) Orders.Add(t.Int32Value % 100);
                if (!Sections.Contains(t.Section)) Sections.Add(t.Section);
            }
            // Sorting after collection fixes header and band order regardless of the order in
            // which EachTime yields times. Headers are then created in this order, so
            // DayBorders[i] belongs to Days[i].
            Days.Sort();
            Orders.Sort();
            Sections.Sort();
            foreach (int day in Days)
                DayBorders.Add(NewBorder(newBorderCell, VcTime.DayToText(day, sln.RecycleMode)));
            foreach (DaysSection sec in Sections)
                SectionBorders.Add(NewBorder(newBorderCell, sec.GetDescription()));
            foreach (int order in Orders)
                OrderBorders.Add(NewBorder(newBorderCell, (order % 10).ToString()));
        }

        static IScheduleBorderCell NewBorder(dlgNewBorderCell newBorderCell, string text)
        {
            IScheduleBorderCell border = newBorderCell();
            border.Text = text;
            return border;
        }

        /// <summary>
        /// 排课方案
        /// </summary>
        public VcSolution Solution
        {
            get { return _Solution; }
        }

        /// <summary>
        /// 布局区域，设置时重新布局所有格子
        /// </summary>
        public Rectangle Rect
        {
            get { return _Rect; }
            set
            {
                _Rect = value;
                Layout();
            }
        }

        /// <summary>
        /// 时间对应的格子，方案未启用的时间为默认值
        /// </summary>
        public TCell this[VcTime time]
        {
            get
            {
                TCell cell;
                // A time with no cell leaves the default, which is null for reference-type cells.
                CellDict.TryGetValue(time, out cell);
                return cell;
            }
        }

        public IEnumerable<TCell> EachCell()
        {
            // Returns the live list, not a copy; it is empty after Dispose.
            return CellList;
        }

        public IEnumerable<IScheduleBorderCell> EachBorderCell()
        {
            // Yields days, then sections, then orders; Dispose relies on this to reach every
            // header.
            foreach (IScheduleBorderCell border in DayBorders) yield return border;
            foreach (IScheduleBorderCell border in SectionBorders) yield return border;
            foreach (IScheduleBorderCell border in OrderBorders) yield return border;
        }

        void Layout()
        {
            // 星期轴与节次轴各分 n+1 段，第 0 段为表头；节次轴的表头段再分为节（2/5）和次序两部分
            int[] dayPos = Split(Days.Count + 1, !_SectionsOrderIsColumn);
            // Each Split returns count+1 bounds, so band i spans pos[i] to pos[i+1]. With sections
            // as columns, the day axis becomes vertical and the order axis horizontal.
            int[] ordPos = Split(Orders.Count + 1, _SectionsOrderIsColumn);
            // Sections take the first 2/5 of the header band and orders the rest: a header band
            // from 0 to 50 gives split 20.
            int split = dayPos[0] + (dayPos[1] - dayPos[0]) * 2 / 5;
            for (int i = 0; i < Days.Count; i++)
                Place(DayBorders[i], dayPos[i + 1], dayPos[i + 2], ordPos[0], ordPos[1]);
            for (int i = 0; i < Sections.Count; i++)
            {
                // First and last order index belonging to this section. The section header spans
                // their bands: orders at indexes 2 to 4 cover ordPos[3] to ordPos[6].
                int first = Orders.FindIndex(x => x / 10 == (int)Sections[i]);
                int last = Orders.FindLastIndex(x => x / 10 == (int)Sections[i]);
                Place(SectionBorders[i], dayPos[0], split, ordPos[first + 1], ordPos[last + 2]);
            }
            for (int i = 0; i < Orders.Count; i++)
                Place(OrderBorders[i], split, dayPos[1], ordPos[i + 1], ordPos[i + 2]);
            foreach (TCell cell in CellList)
            {
                // Every cell's time contributed its day and its order key in the constructor, so
                // both indexes are found.
                int d = Days.IndexOf(cell.Time.Day), o = Orders.IndexOf(cell.Time.Int32Value % 100);
                Place(cell, dayPos[d + 1], dayPos[d + 2], ordPos[o + 1], ordPos[o + 2]);
            }
        }

        /// <summary>
        /// 把一条轴（宽或高）分成 count 段，返回 count+1 个分界点
        /// </summary>
        int[] Split(int count, bool horizontal)
        {
            // Example: width 300 split into 4 bands from Left 10 gives 10, 85, 160, 235, 310.
            int start = horizontal ? _Rect.Left : _Rect.Top, length = horizontal ? _Rect.Width : _Rect.Height;
            int[] pos = new int[count + 1];
            // The long product keeps length * i from overflowing int. count is at least 1, because
            // Layout passes Days.Count + 1 and Orders.Count + 1, so there is no division by zero.
            for (int i = 0; i <= count; i++)
                pos[i] = start + (int)((long)length * i / count);
            return pos;
        }

        void Place(IScheduleBorderCell border, int day0, int day1, int ord0, int ord1)
        {
            Rectangle r = ToRect(day0, day1, ord0, ord1);
            // Every layout also makes the header visible.
            border.Left = r.Left; border.Top = r.Top; border.Width = r.Width; border.Height = r.Height;
            border.Visible = true;
        }

        void Place(IScheduleCell cell, int day0, int day1, int ord0, int ord1)
        {
            Rectangle r = ToRect(day0, day1, ord0, ord1);
            cell.Left = r.Left; cell.Top = r.Top; cell.Width = r.Width; cell.Height = r.Height;
            cell.Visible = true;
        }

        Rectangle ToRect(int day0, int day1, int ord0, int ord1)
        {
            // The first pair always runs along the day axis and the second along the order axis;
            // with sections as columns, days become rows.
            return _SectionsOrderIsColumn
                ? Rectangle.FromLTRB(ord0, day0, ord1, day1)
                : Rectangle.FromLTRB(day0, ord0, day1, ord1);
        }

        /// <summary>
        /// 释放所创建的格子（控件从父控件上移除）
        /// </summary>
        public void Dispose()
        {
            // Only cells and headers implementing IDisposable are disposed. The lists are then
            // cleared, so EachCell and EachBorderCell yield nothing afterwards.
            foreach (TCell cell in CellList)
                (cell as IDisposable)?.Dispose();
            foreach (IScheduleBorderCell border in EachBorderCell())
                (border as IDisposable)?.Dispose();
            CellList.Clear();
            CellDict.Clear();
            DayBorders.Clear();
            SectionBorders.Clear();
            OrderBorders.Clear();
        }
    }
}
