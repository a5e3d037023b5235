/*
 * Base control for paintable weekly schedules. It builds a ScheduleGrid of subclass-made cells and
 * header labels inside GridParent, keeps it laid out over GridParent's client area, and routes
 * mouse presses and drags to the subclass's PaintCell unless ReadOnly is set. Setting ColorCfg,
 * ScheduleCfg or Solution each rebuilds the grid from scratch. Nothing is built until both
 * ColorCfg and Solution are non-null; ScheduleCfg only chooses the orientation.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 可涂刷的周课表格子：排课方案的每个启用时间一个格子，按住鼠标键涂刷（PaintCell）
    /// </summary>
    public abstract class ScheduleEditControl<TCell> : UserControl
        where TCell : Control, IScheduleCell
    {
        /// <summary>
        /// 格子与表头所在的控件
        /// </summary>
        protected readonly Control GridParent;
        /// <summary>
        /// Null until both ColorCfg and Solution are set; on every rebuild the old grid is disposed
        /// and replaced.
        /// </summary>
        protected ScheduleGrid<TCell> Grid;
        ColorConfig _ColorCfg;
        ScheduleViewCfg _ScheduleCfg;
        VcSolution _Solution;

        /// <summary>
        /// gridParent为null时格子放在本控件上
        /// </summary>
        protected ScheduleEditControl(Control gridParent)
        {
            // A null argument makes this control the grid parent, so the Resize hook below then
            // follows this control's own size.
            GridParent = gridParent ?? this;
            GridParent.Resize += (s, e) => LayoutGrid();
        }

        public virtual bool ReadOnly { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColorConfig ColorCfg
        {
            get { return _ColorCfg; }
            // ColorCfgChanged runs before BuildGrid, so a subclass can prepare for the new config
            // before cells are made with it.
            set { _ColorCfg = value; ColorCfgChanged(); BuildGrid(); }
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
        /// ColorCfg 设定后、生成格子之前
        /// </summary>
        protected virtual void ColorCfgChanged() { }

        /// <summary>
        /// 时间的格子
        /// </summary>
        protected abstract TCell NewCell(VcTime time);

        /// <summary>
        /// 用 button 键涂刷格子（非只读时）
        /// </summary>
        protected abstract void PaintCell(TCell cell, MouseButtons button);

        void BuildGrid()
        {
            // Disposing the old grid disposes its cell and header controls, taking them off
            // GridParent before new ones are added.
            if (Grid != null) Grid.Dispose();
            Grid = null;
            if (ColorCfg == null || Solution == null) return;
            // A null ScheduleCfg counts as SectionsOrderIsColumn false. Header labels are parented
            // to GridParent by this factory, and schedule cells by NewGridCell.
            Grid = new ScheduleGrid<TCell>(Solution.Value, ScheduleCfg != null && ScheduleCfg.SectionsOrderIsColumn,
                () => new ScheduleBorderCell() { Parent = GridParent }, NewGridCell);
            LayoutGrid();
        }

        IScheduleCell NewGridCell(VcTime time)
        {
            TCell cell = NewCell(time);
            cell.Parent = GridParent;
            // The pressed cell captures the mouse, so MouseMove keeps firing on it with
            // coordinates relative to that cell. Adding its Left and Top converts them to
            // GridParent coordinates: a cell at (120, 40) with e at (130, 5) gives (250, 45). The
            // control found there is painted if it is a TCell; header labels and empty space give
            // null and are skipped.
            cell.MouseDown += (s, e) => Brush(cell, e.Button);
            // 按下鼠标的格子捕获鼠标，移动时按位置找到其下的格子
            cell.MouseMove += (s, e) => Brush(GridParent.GetChildAtPoint(new Point(cell.Left + e.X, cell.Top + e.Y)) as TCell, e.Button);
            return cell;
        }

        void Brush(TCell cell, MouseButtons button)
        {
            // Move events arrive with or without a button pressed; PaintCell decides what each
            // button does.
            if (ReadOnly || cell == null) return;
            PaintCell(cell, button);
        }

        void LayoutGrid()
        {
            // The grid takes the client area less Padding. For example, 600×400 with padding 10 on
            // each side gives (10, 10, 580, 380); setting Rect lays out every cell again.
            if (Grid != null)
                Grid.Rect = new Rectangle(GridParent.Padding.Left, GridParent.Padding.Top,
                    GridParent.ClientSize.Width - GridParent.Padding.Horizontal, GridParent.ClientSize.Height - GridParent.Padding.Vertical);
        }
    }
}
