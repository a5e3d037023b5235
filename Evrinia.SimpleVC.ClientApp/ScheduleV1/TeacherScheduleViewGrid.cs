/*
 * A user control that shows a timetable as a grid of cells. DrawGridCells disposes any previous
 * grid, wraps the given solution, and stores the style manager and data providers. It then builds
 * a ScheduleGrid that creates its cells through the two factory methods, and sizes the grid to the
 * client area. After that, the Resize handler keeps the grid's rectangle in step with the control.
 * The indexer and EachCell read from Grid, so they rely on DrawGridCells having built it from a
 * non-null solution.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using TorsaRen.Extend;

using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 课表 格子阵列 控件
    /// </summary>
    public class TeacherScheduleViewGrid : UserControl
    {
        //所有绘图区格子的维护
        ScheduleGrid<TeacherScheduleViewCell> Grid;
        /// <summary>
        /// Wraps the entity passed to DrawGridCells; its Value is what the grid is built from.
        /// </summary>
        VcSolution Solution;

        /// <summary>
        /// Handed to every matter cell when the grid creates it.
        /// </summary>
        ViewStyleMng ViewStyleMng;
        IDataProviderBaseData BaseDataView;
        IDataProviderLesson LessonView;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TeacherScheduleViewGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取 IScheduleBorderCell New 的对象
        /// </summary>
        /// <returns></returns>
        IScheduleBorderCell GetNewBorderCell()
        {
            // Border-cell factory passed to ScheduleGrid; each cell gets this control as its
            // Parent.
            ScheduleBorderCell Obj = new ScheduleBorderCell();
            Obj.Parent = this;
            return Obj;
        }


        /// <summary>
        /// 课程的格子
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public TeacherScheduleViewCell this[VcTime time]
        {
            get
            {
                return Grid[time];
            }
        }

        private void TchScheduleGrid_Resize(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            if (Grid == null)
                return;

            // The grid fills the client area minus its padding. For example, a client width of
            // 322, a height of 258 and a padding of 5 on every side give (5, 5, 312, 248).
            Grid.Rect = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Left - Padding.Right, ClientSize.Height - Padding.Top - Padding.Bottom);
        }
        /// <summary>
        /// 获取 MatterCell New 的对象
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        IScheduleCell GetNewMatterCell(VcTime time)
        {
            // Matter-cell factory; each cell receives the ViewStyleMng held at creation time.
            TeacherScheduleViewCell Obj = new TeacherScheduleViewCell(this.ViewStyleMng, time);
            Obj.Parent = this;
            return Obj;
        }


        /// <summary>
        /// 绘制此窗口
        /// </summary>
        /// <param name="solution"></param>
        /// <param name="viewStyleMng"></param>
        /// <param name="baseDataView"></param>
        /// <param name="lessonView"></param>
        public void DrawGridCells(EnVCSolution solution, ViewStyleMng viewStyleMng, IDataProviderBaseData baseDataView, IDataProviderLesson lessonView)
        {
            // The old grid is disposed even when the call then returns early on a null solution.
            if (Grid != null) Grid.Dispose();

            if (solution == null)
                return;

            Solution = new VcSolution(solution);
            // This must be assigned before the grid is constructed on the next lines, because the
            // grid calls GetNewMatterCell, which reads this field.
            this.ViewStyleMng = viewStyleMng;
            BaseDataView = baseDataView;
            LessonView = lessonView;

            Grid = new ScheduleGrid<TeacherScheduleViewCell>(Solution.Value, this.ViewStyleMng.UICfg.SectionsOrderIsColumn, GetNewBorderCell, GetNewMatterCell);
            // Called directly because the handler ignores its arguments; without it the new grid
            // has no rectangle until the next resize.
            TchScheduleGrid_Resize(null, null);
        }

        /// <summary>
        /// 绘制此窗口
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // In design mode the control has no grid, so it draws its Name as a placeholder
            // instead.
            if (this.DesignMode || Ex.DesignMode)
                using (Font font = new Font("宋体", 12, FontStyle.Regular))
                    e.Graphics.DrawString(Name, font, Brushes.Black, ClientRectangle, DrawComm.PrintTextFormat);

            base.OnPaint(e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TeacherScheduleViewGrid
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "TeacherScheduleViewGrid";
            this.Size = new System.Drawing.Size(322, 258);
            this.Resize += new System.EventHandler(this.TchScheduleGrid_Resize);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// 遍历所有课程的格子
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TeacherScheduleViewCell> EachCell()
        {
            // Each cell from Grid.EachCell is cast to TeacherScheduleViewCell and yielded lazily,
            // so Grid is read only when enumeration starts.
            foreach (TeacherScheduleViewCell cell in Grid.EachCell())
            {
                yield return cell;
            }
        }
    }

}
