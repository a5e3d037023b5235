/*
 * A WinForms user control that hosts a ScheduleGrid of classroom cells and keeps it sized to the
 * control. DrawGridCells disposes any earlier grid and stores the solution, the style manager and
 * the data providers. It then builds a new grid with two factory callbacks, one for border cells
 * and one for matter cells, and sizes it at once. After that, the resize handler keeps the grid's
 * rectangle equal to the client area minus padding. The indexer and EachCell pass straight through
 * to the grid, so they need DrawGridCells to have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using System.Windows.Forms;
using Drawing = System.Drawing;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using System.Drawing;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
	public class ClassroomScheduleViewGrid : UserControl
	{
		VcSolution Solution { get; set; }
		/// <summary>
		/// Stays null until DrawGridCells runs, so the indexer or EachCell called earlier would
		/// throw a NullReferenceException.
		/// </summary>
		private ScheduleGrid<ClassroomScheduleViewCell> Grid;
		public ClassroomScheduleViewGrid() { InitializeComponent(); }
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
		#region Designer
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // ClassroomScheduleViewGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "ClassroomScheduleViewGrid";
            this.Size = new System.Drawing.Size(405, 264);
            this.Resize += new System.EventHandler(this.ClassroomScheduleGrid_Resize);
            this.ResumeLayout(false);
			}
		#endregion

		ViewStyleMng ViewStyleMng { get; set; }
        IDataProviderBaseData BaseDataView { get; set; }
        IDataProviderLesson LessonView { get; set; }
        bool IsProfessionalClassroom { get; set; }
        #region DrawGridCells  GetNewBorderCell
        /// <summary>
        /// Factory handed to the grid; each border cell it creates gets this control as its Parent.
        /// </summary>
        private IScheduleBorderCell GetNewBorderCell()
        {
            return new ScheduleBorderCell() { Parent = this };
        }

        #endregion

        public ClassroomScheduleViewCell this[VcTime time]
        {
            get
            {
                return Grid[time];
            }
        }

        private void ClassroomScheduleGrid_Resize(object sender, EventArgs e)
        {
            // Skipped in the designer and before any grid exists; DrawGridCells calls this with
            // null arguments, which is harmless because neither argument is read.
            if (DesignMode || Grid == null) return;
            // With a 405x264 client area and padding 5 on every side the grid gets (5, 5, 395, 254).
            Grid.Rect = new Drawing::Rectangle(Padding.Left, Padding.Top,
                ClientSize.Width - Padding.Left - Padding.Right, ClientSize.Height - Padding.Top - Padding.Bottom);
        }

        public void DrawGridCells(EnVCSolution solution, ViewStyleMng viewStyleMng, IDataProviderBaseData baseDataView, IDataProviderLesson lessonView, bool isProfessionalClassroom)
        {
            // Releases the previous grid before it is replaced, so repeated calls do not leave the
            // old one alive.
            if (Grid != null) Grid.Dispose();
            Solution = new VcSolution(solution);
            ViewStyleMng = viewStyleMng;
            BaseDataView = baseDataView;
            LessonView = lessonView;
            IsProfessionalClassroom = isProfessionalClassroom;
            // GetNewMatterCell reads ViewStyleMng and IsProfessionalClassroom, so both are
            // assigned above before the grid that receives that factory is built.
            Grid = new ScheduleGrid<ClassroomScheduleViewCell>(Solution.Value, ViewStyleMng.UICfg.SectionsOrderIsColumn, GetNewBorderCell, GetNewMatterCell);
            // Gives the new grid its rectangle now instead of waiting for the next Resize event.
            ClassroomScheduleGrid_Resize(null, null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // In the designer, draws the control's Name in a 12-point font, which is disposed
            // right after drawing.
            if (DesignMode || Ex.DesignMode)
                using (Drawing::Font font = new Drawing::Font("宋体", 12.0f, FontStyle.Regular))
                    e.Graphics.DrawString(Name, font,
                        Brushes.Black,
                        ClientRectangle, DrawComm.PrintTextFormat);
            base.OnPaint(e);
        }

        public IEnumerable<ClassroomScheduleViewCell> EachCell()
        {
            // Lazy pass-through: the grid is only touched when the caller starts iterating.
            foreach (var cell in Grid.EachCell())
                yield return cell;
        }

        #region GetNewClassroomCell May.31,13
        private IScheduleCell GetNewMatterCell(VcTime time)
        {
			// Each matter cell captures the style manager and classroom flag that are current when
			// the grid creates it.
			return new ClassroomScheduleViewCell(ViewStyleMng,IsProfessionalClassroom, time) { Parent = this };
        }
        #endregion
    }
}
