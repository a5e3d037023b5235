/*
 * User control that lays out one editable cell per enabled time of a solution, plus border cells,
 * through a ScheduleGrid. DrawGridCells must run first: it builds the grid with this control's
 * factory methods and sizes it. Until then Grid is null, and the indexer and cell enumerations
 * cannot be used. Resizing keeps the grid filling the client area inside Padding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级固定课课表：方案的每个启用时间一个GradeFixedLsnEditCell
    /// </summary>
    public class GradeFixedLsnEditGrid : UserControl
    {
        ScheduleGrid<GradeFixedLsnEditCell> Grid;

        ViewStyleMng ViewStyleMng;

        public GradeFixedLsnEditGrid()
        {
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Resize += GradeFixedLsnEditGrid_Resize;
        }

        /// <summary>
        /// 时间对应的格子，DrawGridCells之后可用
        /// </summary>
        public GradeFixedLsnEditCell this[VcTime time]
        {
            get { return Grid[time]; }
        }

        IScheduleBorderCell GetNewBorderCell()
        {
            return new ScheduleBorderCell() { Parent = this };
        }

        IScheduleCell GetNewMatterCell(VcTime time)
        {
            // Reads ViewStyleMng, which DrawGridCells assigns before it constructs the grid.
            return new GradeFixedLsnEditCell(ViewStyleMng, time) { Parent = this };
        }

        private void GradeFixedLsnEditGrid_Resize(object sender, EventArgs e)
        {
            // Skipped in the designer and before any grid exists.
            if (DesignMode || this.DesignMode() || Grid == null) return;

            // Example: a 400x300 client area with Padding 5 on every side gives Rect (5, 5, 390,
            // 290).
            Grid.Rect = new Rectangle(Padding.Left, Padding.Top,
                ClientSize.Width - Padding.Left - Padding.Right, ClientSize.Height - Padding.Top - Padding.Bottom);
        }

        /// <summary>
        /// 按方案生成格子，重复调用时先释放原有格子
        /// </summary>
        public void DrawGridCells(EnVCSolution solution, ViewStyleMng viewStyleMng)
        {
            if (Grid != null) Grid.Dispose();

            ViewStyleMng = viewStyleMng;
            Grid = new ScheduleGrid<GradeFixedLsnEditCell>(solution, ViewStyleMng.UICfg.SectionsOrderIsColumn,
                GetNewBorderCell, GetNewMatterCell);

            // Lays out the new grid at once instead of waiting for the next resize.
            GradeFixedLsnEditGrid_Resize(null, null);
        }

        public IEnumerable<GradeFixedLsnEditCell> EachCell()
        {
            return Grid.EachCell();
        }

        /// <summary>
        /// 拖动中高亮的格子
        /// </summary>
        public IEnumerable<GradeFixedLsnEditCell> EachFocusedCell()
        {
            foreach (GradeFixedLsnEditCell cell in Grid.EachCell())
                if (cell.IsFocused) yield return cell;
        }
    }
}
