using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 时间选择格子：排课方案的每个启用时间一个 AbsTimeEditCell，按住左键涂刷选中，右键清除
    /// </summary>
    public class AbsTimeEditGrid : UserControl
    {
        ScheduleGrid<AbsTimeEditCell> Grid;
        ColorConfig _ColorCfg;
        ScheduleViewCfg _ScheduleCfg;
        VcSolution _Solution;

        public AbsTimeEditGrid()
        {
            Resize += (s, e) => LayoutGrid();
        }

        public bool ReadOnly { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColorConfig ColorCfg
        {
            get { return _ColorCfg; }
            set { _ColorCfg = value; BuildGrid(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleViewCfg ScheduleCfg
        {
            get { return _ScheduleCfg; }
            set { _ScheduleCfg = value; BuildGrid(); }
        }

        /// <summary>
        /// 排课方案；与 ColorCfg 都设定后才生成格子
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VcSolution Solution
        {
            get { return _Solution; }
            set { _Solution = value; BuildGrid(); }
        }

        /// <summary>
        /// 选中的时间；设定时只选中其中方案启用的时间，null 即全部清除
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<VcTime> Values
        {
            get
            {
                List<VcTime> values = new List<VcTime>();
                if (Grid != null)
                    foreach (AbsTimeEditCell cell in Grid.EachCell())
                        if (cell.Checked) values.Add(cell.Time);
                return values;
            }
            set
            {
                Clear();
                if (value == null || Grid == null) return;
                foreach (VcTime t in value)
                {
                    AbsTimeEditCell cell = Grid[t];
                    if (cell != null) cell.Checked = true;
                }
            }
        }

        public void Clear()
        {
            if (Grid == null) return;
            foreach (AbsTimeEditCell cell in Grid.EachCell())
                cell.Checked = false;
        }

        void BuildGrid()
        {
            if (Grid != null) Grid.Dispose();
            Grid = null;
            if (ColorCfg == null || Solution == null) return;
            Grid = new ScheduleGrid<AbsTimeEditCell>(Solution.Value, ScheduleCfg != null && ScheduleCfg.SectionsOrderIsColumn,
                () => new ScheduleBorderCell() { Parent = this }, NewCell);
            LayoutGrid();
        }

        IScheduleCell NewCell(VcTime time)
        {
            AbsTimeEditCell cell = new AbsTimeEditCell(ColorCfg, time) { Parent = this };
            cell.MouseDown += (s, e) => Brush(cell, e.Button);
            // 按下鼠标的格子捕获鼠标，移动时按位置找到其下的格子
            cell.MouseMove += (s, e) => Brush(GetChildAtPoint(new Point(cell.Left + e.X, cell.Top + e.Y)) as AbsTimeEditCell, e.Button);
            return cell;
        }

        void Brush(AbsTimeEditCell cell, MouseButtons button)
        {
            if (ReadOnly || cell == null) return;
            if (button == MouseButtons.Left && !cell.Checked) cell.Checked = true;
            else if (button == MouseButtons.Right && cell.Checked) cell.Checked = false;
        }

        void LayoutGrid()
        {
            if (Grid != null)
                Grid.Rect = new Rectangle(Padding.Left, Padding.Top,
                    ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
        }
    }
}
