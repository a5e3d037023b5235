/*
 * Hosts a ScheduleGrid of schedule edit cells inside a user control. DrawGridCells replaces any
 * previous grid, keeps the solution and view style for the cells, and builds a new grid with
 * factories that create border and matter cells parented to this control; resizing then fits the
 * grid to the padded client area. Until DrawGridCells runs, Grid is null and resizing does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using System.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public partial class SquadScheduleEditGrid : UserControl
    {
        ScheduleGrid<SquadScheduleEditCell> Grid;

        VcSolution Solution;
        ViewStyleMng ViewStyleMng;
        IDataProviderBaseData BaseDataView;
        IDataProviderLesson LessonView;

        public SquadScheduleEditGrid()
        {
            InitializeComponent();
        }

        IScheduleBorderCell GetNewBorderCell()
        {
            return new ScheduleBorderCell() { Parent = this };
        }

        public SquadScheduleEditCell this[VcTime time]
        {
            get { return Grid[time]; }
        }

        private void SqdScheduleGrid_Resize(object sender, EventArgs e)
        {
            if (DesignMode || this.DesignMode()
                || Grid == null) return;

            // Grid takes the client area less Padding; e.g. a client width of 360 with Left and
            // Right padding of 4 gives a width of 352.
            Grid.Rect = new Rectangle(Padding.Left, Padding.Top,
                ClientSize.Width - Padding.Left - Padding.Right, ClientSize.Height - Padding.Top - Padding.Bottom);
        }

        IScheduleCell GetNewMatterCell(VcTime time)
        {
            return new SquadScheduleEditCell(ViewStyleMng, time) { Parent = this };
        }

        public void DrawGridCells(EnVCSolution solution, ViewStyleMng viewStyleMng, IDataProviderBaseData baseDataView, IDataProviderLesson lessonView)
        {
            // The previous grid is disposed before its replacement is built, so calling this again
            // rebuilds from scratch.
            if (Grid != null) Grid.Dispose();

            Solution = new VcSolution(solution);
            ViewStyleMng = viewStyleMng;
            BaseDataView = baseDataView;
            LessonView = lessonView;

            Grid = new ScheduleGrid<SquadScheduleEditCell>(Solution.Value, ViewStyleMng.UICfg.SectionsOrderIsColumn,
                GetNewBorderCell, GetNewMatterCell);

            // Called directly because creating the grid raises no Resize event, so the new grid
            // gets its size immediately.
            SqdScheduleGrid_Resize(null, null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // In the designer no grid exists, so the control's name is drawn instead.
            if (DesignMode || this.DesignMode())
                e.Graphics.DrawString(this.Name, new Font("宋体", 12, FontStyle.Regular), new SolidBrush(Color.Black), ClientRectangle, DrawComm.PrintTextFormat);
            base.OnPaint(e);
        }

        /// <summary>
        /// Re-yields the grid's cells typed as SquadScheduleEditCell.
        /// </summary>
        public IEnumerable<SquadScheduleEditCell> EachCell()
        {
            foreach (SquadScheduleEditCell ec in Grid.EachCell())
                yield return ec;
        }
    }
}
