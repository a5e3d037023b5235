/*
 * A WinForms control that hosts a ScheduleGrid of CourseScheduleViewCell items and fits it inside
 * the control's padding. DrawGridCells disposes any previous grid, stores the solution, style and
 * data providers, and builds a new grid from two cell factories. Grid stays null until
 * DrawGridCells runs, so the indexer and EachCell need that call first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class CourseScheduleViewGrid : UserControl
    {
        public CourseScheduleViewGrid()
        {
            InitializeComponent();
        }

        private ScheduleGrid<CourseScheduleViewCell> Grid;

        /// <summary>
        /// Factory handed to ScheduleGrid, so that each border cell it creates is parented to this
        /// control.
        /// </summary>
        private IScheduleBorderCell GetNewBorderCell()
        {
            return new ScheduleBorderCell() { Parent = this };
        }

        public CourseScheduleViewCell this[VcTime time]
        {
            get
            {
                return Grid[time];
            }
        }
        private void CourseScheduleGrid_Resize(object sender, EventArgs e)
        {
            // Resize can fire before DrawGridCells has built a grid, so there may be nothing to
            // lay out.
            if (DesignMode || Grid == null)
                return;
            // With a 405x264 client area and a Padding of 3 on every side, the grid gets Rect
            // (3, 3, 399, 258).
            Grid.Rect = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Left - Padding.Right, ClientSize.Height - Padding.Top - Padding.Bottom);
        }

        /// <summary>
        /// Factory for time cells; it reads ViewStyleMng, which DrawGridCells sets before building
        /// the grid.
        /// </summary>
        private IScheduleCell GetNewMatterCell(VcTime time)
        {
            return new CourseScheduleViewCell(ViewStyleMng, time) { Parent = this };
        }
        private VcSolution Solution { get; set; }

        private ViewStyleMng ViewStyleMng { get; set; }
        private IDataProviderBaseData BaseDataView { get; set; }
        private IDataProviderLesson LessonView { get; set; }

        public void DrawGridCells(EnVCSolution solution, ViewStyleMng viewStyleMng, IDataProviderBaseData baseDataView, IDataProviderLesson lessonView)
        {

            // The old grid is disposed before it is replaced, so each call starts a fresh grid.
            if (Grid != null)
                Grid.Dispose();

            Solution = new VcSolution(solution);
            ViewStyleMng = viewStyleMng;
            BaseDataView = baseDataView;
            LessonView = lessonView;

            Grid = new ScheduleGrid<CourseScheduleViewCell>(Solution.Value, ViewStyleMng.UICfg.SectionsOrderIsColumn, GetNewBorderCell, GetNewMatterCell);
            // No Resize event fires here, so the handler is called directly to fit the new grid to
            // the current client area.
            CourseScheduleGrid_Resize(null, null);
        }

        public IEnumerable<CourseScheduleViewCell> EachCell()
        {
            // Each cell is cast to CourseScheduleViewCell, and Grid is read only when enumeration
            // starts.
            foreach (CourseScheduleViewCell cell in Grid.EachCell())
                yield return cell;
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            // At design time the control's Name is drawn in the client area in place of a
            // schedule.
            if (DesignMode || Ex.DesignMode)
                e.Graphics.DrawString(Name, new Font("宋体", 12, FontStyle.Regular), new SolidBrush(Color.Black), ClientRectangle, DrawComm.PrintTextFormat);
            base.OnPaint(e);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CourseScheduleViewGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "CourseScheduleViewGrid";
            this.Size = new System.Drawing.Size(405, 264);
            this.Resize += new System.EventHandler(this.CourseScheduleGrid_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
