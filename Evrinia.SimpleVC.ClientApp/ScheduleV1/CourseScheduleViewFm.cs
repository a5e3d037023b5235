/*
 * Shows one course's timetable in a window. The Load handler creates two grid bindings and calls
 * ReLoadSchedule. ReLoadSchedule draws the timetable cells, hooks their clicks, lists the course's
 * class lessons in the left grid and then gives each cell its acts through ReLoadScheduleData.
 * Clicking a cell fills the right grid with that slot's lessons, and double-clicking a row in
 * either grid opens a timetable window for each class of that lesson. Toolbar buttons lock or
 * unlock acts, edit the course's rules and close the other schedule windows, and the window layout
 * is remembered through IMemoryForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using TorsaRen;
using TorsaRen.Extend;
using Evrinia.SimpleVC.ClientApp.RuleMng;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 课程课表查看
    /// </summary>
    public class CourseScheduleViewFm : Form, IScheduleFm, IMemoryForm
    {
        /// <summary>
        /// Binding for the course's full class-lesson list in SquadLsnGrid. It is null until the
        /// Load handler creates it, so ReLoadSchedule must not run before Load.
        /// </summary>
        IGridViewBind<ViewEntity> SquadLsnGridBind;
        /// <summary>
        /// Binding for the lessons of the last clicked timetable cell, shown in
        /// NowCellSquadLsnGrid.
        /// </summary>
        IGridViewBind<ViewEntity> NowCellSquadLsnGridBind;

        private SplitContainer splitContainer1;
        /// <summary>
        /// Timetable control whose cells DrawGridCells builds and EachCell enumerates. Every
        /// handler here walks the cells through EachCell.
        /// </summary>
        private CourseScheduleViewGrid courseScheduleGrid1;
        private ToolStrip MTool;
        private ToolStripButton LockTs;
        private ToolStripButton unLockTs;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton RuleTs;
        private SplitContainer InfoSplit;
        private DataGridView SquadLsnGrid;
        private DataGridView NowCellSquadLsnGrid;
        private ToolStripButton CloseOtherScheduleFmTs;
        private IContainer components = null;

        public CourseScheduleViewFm()
        {
            InitializeComponent();
        }

        #region 扩展接口实现

        public string GetIdentify()
        {
            // A new DefMemoryFormImpl wraps this form on each call, and the identity comes from
            // that helper.
            return new DefMemoryFormImpl(this).GetIdentify();
        }

        public string GetRemValue()
        {
            // Only the last open schedule window returns a value to remember; every other one
            // returns null, so one window's layout is stored.
            if (ScheduleFmComm.IsLastThisScheduleFm(this))
                return new DefMemoryFormImpl(this).GetRemValue();
            return null;
        }

        public void SetRemValue(string Value)
        {
            // Restoring does not check whether this is the last schedule window, unlike
            // GetRemValue when saving.
            new DefMemoryFormImpl(this).SetRemValue(Value,true);
        }

        #endregion

        /// <summary>
        /// Backing field for Course. The setter only assigns, so changing Course after load leaves
        /// the old timetable on screen until ReLoadSchedule runs again.
        /// </summary>
        EnVCCourse course;
        /// <summary>
        /// 当前查看的课程
        /// </summary>
        public EnVCCourse Course
        {
            get
            {
                return course;
            }
            set
            {
                course = value;
            }
        }

        /// <summary>
        /// Course seen through ISlnEntity, used to list lessons, as the rule dialog's entity, and
        /// cast back to EnVCCourse for the schedule lookup.
        /// </summary>
        public ISlnEntity Entity
        {
            get { return Course; }
        }

        /// <summary>
        /// Course must be set before the form loads, because ReLoadSchedule reads Course.Name and
        /// lists lessons for Entity.
        /// </summary>
        private void CourseScheduleViewFm_Load(object sender, EventArgs e)
        {
            // Both grid bindings are created before ReLoadSchedule, which binds data into
            // SquadLsnGridBind.
            SquadLsnGridBind = new GridViewBind<ViewEntity>(SquadLsnGrid, VCApp.UserConfig, VCApp.BindToExcel);
            NowCellSquadLsnGridBind = new GridViewBind<ViewEntity>(NowCellSquadLsnGrid, VCApp.UserConfig, VCApp.BindToExcel);
            ReLoadSchedule();
            // Created after the first load and not kept in a field.
            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }


        /// <summary>
        /// Hooks clicks on the cells DrawGridCells has just built, so it runs after each redraw.
        /// </summary>
        void BindEvent()
        {
            // Runs right after DrawGridCells in ReLoadSchedule, so the handlers go onto the cells
            // just drawn.
            foreach (CourseScheduleViewCell cell in courseScheduleGrid1.EachCell())
                cell.MouseClick += CellClickHandler;
        }

        /// <summary>
        /// Fills the lower-right grid with the lessons placed in the clicked time slot. A slot with
        /// no acts binds an empty list, which clears the grid.
        /// </summary>
        void CellClickHandler(object sender, MouseEventArgs e)
        {
            // The sender is the clicked timetable cell.
            CourseScheduleViewCell cell = sender as CourseScheduleViewCell;
            List<ViewEntity> views = new List<ViewEntity>();
            if (cell.ViewActs != null && cell.ViewActs.Count > 0)
            {
                foreach (ViewSquadLessonAct item in cell.ViewActs)
                {
                    // Each act becomes one row built from its class lesson, so two acts of one
                    // lesson in the same slot give two rows.
                    views.Add(ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, 
                                                      item.Value.SquadLesson));
                }
            }
            // Replaces the right grid's rows with this list.
            NowCellSquadLsnGridBind.Binding(views);
        }

        private void SquadLsnGrid_DoubleClick(object sender, EventArgs e)
        {
            //打开当前班级课所属的班级课表
            ViewEntity ve = SquadLsnGridBind.Current;
            // No selected row means there is nothing to open.
            if (ve == null) return;
            // The row's value is taken as a class lesson, and its class ids drive the loop below.
            EnVCSquadLesson v = ve.Value as EnVCSquadLesson;
            EnVCSquad sq;
            // A class lesson can belong to several classes; one class timetable window is opened
            // for each.
            foreach (long sqId in v.EachSquadId())
            {
                sq = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(sqId);
                // The looked-up class is passed as the entity and the sender is null.
                VCApp.OpenScheduleFm(null, new EventArgs<ISlnEntity>(sq)); 
            }
        }

        /// <summary>
        /// Same as SquadLsnGrid_DoubleClick, but it reads the selection of the cell-lessons grid.
        /// </summary>
        private void NowCellSquadLsnGrid_DoubleClick(object sender, EventArgs e)
        {
            //打开当前班级课所属的班级课表
            ViewEntity ve = NowCellSquadLsnGridBind.Current;
            if (ve == null) return;
            EnVCSquadLesson v = ve.Value as EnVCSquadLesson;
            EnVCSquad sq;
            foreach (long sqId in v.EachSquadId())
            {
                sq = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(sqId);
                VCApp.OpenScheduleFm(null, new EventArgs<ISlnEntity>(sq)); 
            }
        }

        /// <summary>
        /// Locks every free act across the whole course timetable, not only the clicked slot.
        /// </summary>
        private void LockTs_Click(object sender, EventArgs e)
        {
            List<VcLsnAct> acts=new List<VcLsnAct>();
            foreach (CourseScheduleViewCell cell in courseScheduleGrid1.EachCell())
                if (cell.ViewActs != null && cell.ViewActs.Count > 0)
                {
                    // An act counts only if it is free and placed at the time of the cell being
                    // scanned. For example, an act at time T listed in cell T is taken, but the
                    // same act listed in another cell is skipped.
                    foreach (ViewSquadLessonAct item in cell.ViewActs)
                        if(item.Value.IsFree&&
                           cell.Time==item.Value.Time)
                            acts.Add(item.Value);
                }
            // The engine is not called when nothing qualifies.
            if (acts.Count > 0)
            VCApp.BizLogic.Engine.LockActs(acts);
        }

        /// <summary>
        /// Mirror of LockTs_Click: unlocks every locked act placed at its own cell's time.
        /// </summary>
        private void unLockTs_Click(object sender, EventArgs e)
        {
            List<VcLsnAct> acts = new List<VcLsnAct>();
            foreach (CourseScheduleViewCell cell in courseScheduleGrid1.EachCell())
                if (cell.ViewActs != null && cell.ViewActs.Count > 0)
                {
                    // Same rule as locking, but it takes locked acts: an act is taken only where
                    // the cell's Time equals the act's Time.
                    foreach (ViewSquadLessonAct item in cell.ViewActs)
                        if(item.Value.IsLocked&&
                           cell.Time==item.Value.Time)
                            acts.Add(item.Value);
                }
            if (acts.Count > 0)
                VCApp.BizLogic.Engine.UnLockActs(acts);
        }

        private void RuleTs_Click(object sender, EventArgs e)
        {
            // Modal dialog. It loads and saves the rules of this course itself.
            EntityRuleFm fm = new EntityRuleFm ();
            // Entity must be set before ShowDialog, because the dialog works on it.
            fm.Entity = Entity;
            // The dialog takes the course name as its title.
            fm.Text = Course.Name;
            fm.ShowDialog();
        }
        #region IScheduleFm 接口实现
        /// <summary>
        /// 装信课表数据
        /// </summary>
        public void ReLoadSchedule()
        {
            // Without a current solution there is no timetable to show, so the window closes
            // instead of drawing.
            if (VCApp.BizLogic.NowSolution == null)
            {
                //课表不存在
                this.Close();
                return;
            }
            // The window title becomes the course name. The designer's default title stays only if
            // the method closes early.
            this.Text = Course.Name;
            // Order matters here. Cells are built first, then click handlers are attached, then
            // the lesson list is bound, and ReLoadScheduleData fills the cells last.
            courseScheduleGrid1.DrawGridCells(
                VCApp.BizLogic.NowSolution,
                VCApp.ViewStyle,
                VCApp.BizLogic.BaseDataMng.BaseDataProvider,
                VCApp.BizLogic.LessonMng.LessonProvider);
            this.BindEvent();
            //装载班级课绑定
            System.Collections.Generic.IList <EnVCSquadLesson> sls=   VCApp.BizLogic.Engine.ListSquadLesson(Entity);

            // One row per class lesson returned by the engine, in the engine's order.
            List<ViewEntity> views=new List<ViewEntity>();
            foreach (EnVCSquadLesson item in sls)
            {
                views.Add(ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, item)); 
            }
            SquadLsnGridBind.Binding(views);

            // This can still close the window if the course has no schedule, even after the grids
            // are bound.
            ReLoadScheduleData();
        }

        /// <summary>
        /// 重新装载课表格数据，课表结构不变
        /// </summary>
        public void ReLoadScheduleData()
        {
            //装信课表数据
            VcTimeValueMatrix<List<ViewSquadLessonAct>> sch = ScheduleFmComm.GetSchedule(Entity as EnVCCourse);
            // A missing schedule for this course closes the window.
            if (sch == null)
            {
                //课表不存在
                this.Close();
                return;
            }
            //一次给当前窗体整体设置好课程课表
            foreach (CourseScheduleViewCell cell in courseScheduleGrid1.EachCell())
            {
                // A slot with no acts may hold null; the click, lock and unlock handlers all check
                // for null and empty.
                cell.ViewActs = sch[cell.Time];
            }
        }
        
        /// <summary>
        /// 定位课表时间
        /// </summary>
        /// <param name="time"></param>
        public void SetFocuseTime(VcTime time)
        {
        }
        #endregion

        private void CloseOtherScheduleFmTs_Click(object sender, EventArgs e)
        {
            // Every other schedule window is closed and this one stays open.
            ScheduleFmComm.CloseOtherScheduleFm(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only when disposing is true and the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The toolbar sits at the top, 39 pixels high. Below it is a horizontal
        /// split: its top panel, fixed in size when the window is resized and starting at 129
        /// pixels, holds the course-lesson grid on the left and the cell-lesson grid on the right,
        /// and the bottom panel holds the timetable. Both grids are read-only, and the left grid
        /// selects one full row at a time.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CourseScheduleViewFm));
            this.splitContainer1 = new SplitContainer();
            this.InfoSplit = new SplitContainer();
            this.SquadLsnGrid = new DataGridView();
            this.NowCellSquadLsnGrid = new DataGridView();
            this.courseScheduleGrid1 = new CourseScheduleViewGrid();
            this.MTool = new ToolStrip();
            this.CloseOtherScheduleFmTs = new ToolStripButton();
            this.LockTs = new ToolStripButton();
            this.unLockTs = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.RuleTs = new ToolStripButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.InfoSplit.Panel1.SuspendLayout();
            this.InfoSplit.Panel2.SuspendLayout();
            this.InfoSplit.SuspendLayout();
            ((ISupportInitialize)(this.SquadLsnGrid)).BeginInit();
            ((ISupportInitialize)(this.NowCellSquadLsnGrid)).BeginInit();
            this.MTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 39);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.InfoSplit);
            this.splitContainer1.Panel2.Controls.Add(this.courseScheduleGrid1);
            this.splitContainer1.Size = new Size(472, 314);
            this.splitContainer1.SplitterDistance = 129;
            this.splitContainer1.TabIndex = 1;
            // 
            // InfoSplit
            // 
            this.InfoSplit.BorderStyle = BorderStyle.Fixed3D;
            this.InfoSplit.Dock = DockStyle.Fill;
            this.InfoSplit.Location = new Point(0, 0);
            this.InfoSplit.Name = "InfoSplit";
            this.InfoSplit.Panel1.Controls.Add(this.SquadLsnGrid);
            this.InfoSplit.Panel2.Controls.Add(this.NowCellSquadLsnGrid);
            this.InfoSplit.Size = new Size(472, 129);
            this.InfoSplit.SplitterDistance = 233;
            this.InfoSplit.TabIndex = 2;
            // 
            // SquadLsnGrid
            // 
            this.SquadLsnGrid.AllowDrop = true;
            this.SquadLsnGrid.AllowUserToAddRows = false;
            this.SquadLsnGrid.AllowUserToDeleteRows = false;
            this.SquadLsnGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.SquadLsnGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SquadLsnGrid.Dock = DockStyle.Fill;
            this.SquadLsnGrid.Location = new Point(0, 0);
            this.SquadLsnGrid.MultiSelect = false;
            this.SquadLsnGrid.Name = "SquadLsnGrid";
            this.SquadLsnGrid.ReadOnly = true;
            this.SquadLsnGrid.RowTemplate.Height = 23;
            this.SquadLsnGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.SquadLsnGrid.Size = new Size(229, 125);
            this.SquadLsnGrid.TabIndex = 0;
            this.SquadLsnGrid.DoubleClick += new EventHandler(this.SquadLsnGrid_DoubleClick);
            // 
            // NowCellSquadLsnGrid
            // 
            this.NowCellSquadLsnGrid.AllowUserToAddRows = false;
            this.NowCellSquadLsnGrid.AllowUserToDeleteRows = false;
            this.NowCellSquadLsnGrid.Dock = DockStyle.Fill;
            this.NowCellSquadLsnGrid.Location = new Point(0, 0);
            this.NowCellSquadLsnGrid.Name = "NowCellSquadLsnGrid";
            this.NowCellSquadLsnGrid.ReadOnly = true;
            this.NowCellSquadLsnGrid.RowTemplate.Height = 23;
            this.NowCellSquadLsnGrid.Size = new Size(231, 125);
            this.NowCellSquadLsnGrid.TabIndex = 0;
            this.NowCellSquadLsnGrid.DoubleClick += new EventHandler(this.NowCellSquadLsnGrid_DoubleClick);
            // 
            // courseScheduleGrid1
            // 
            this.courseScheduleGrid1.BorderStyle = BorderStyle.FixedSingle;
            this.courseScheduleGrid1.Dock = DockStyle.Fill;
            this.courseScheduleGrid1.Location = new Point(0, 0);
            this.courseScheduleGrid1.Name = "courseScheduleGrid1";
            this.courseScheduleGrid1.Size = new Size(472, 181);
            this.courseScheduleGrid1.TabIndex = 0;
            // 
            // MTool
            // 
            this.MTool.BackColor = SystemColors.Control;
            this.MTool.ImageScalingSize = new Size(32, 32);
            this.MTool.Items.AddRange(new ToolStripItem[] {
            this.CloseOtherScheduleFmTs,
            this.LockTs,
            this.unLockTs,
            this.toolStripSeparator2,
            this.RuleTs});
            this.MTool.Location = new Point(0, 0);
            this.MTool.Name = "MTool";
            this.MTool.Size = new Size(472, 39);
            this.MTool.TabIndex = 6;
            this.MTool.Text = "toolStrip1";
            // 
            // CloseOtherScheduleFmTs
            // 
            this.CloseOtherScheduleFmTs.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.CloseOtherScheduleFmTs.Image = ((Image)(resources.GetObject("CloseOtherScheduleFmTs.Image")));
            this.CloseOtherScheduleFmTs.ImageTransparentColor = Color.Magenta;
            this.CloseOtherScheduleFmTs.Name = "CloseOtherScheduleFmTs";
            this.CloseOtherScheduleFmTs.Size = new Size(36, 36);
            this.CloseOtherScheduleFmTs.Text = "其它全部关闭";
            this.CloseOtherScheduleFmTs.Click += new EventHandler(this.CloseOtherScheduleFmTs_Click);
            // 
            // LockTs
            // 
            this.LockTs.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.LockTs.Image = ((Image)(resources.GetObject("LockTs.Image")));
            this.LockTs.ImageTransparentColor = Color.Magenta;
            this.LockTs.Name = "LockTs";
            this.LockTs.Size = new Size(36, 36);
            this.LockTs.Text = "课表锁定";
            this.LockTs.Click += new EventHandler(this.LockTs_Click);
            // 
            // unLockTs
            // 
            this.unLockTs.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.unLockTs.Image = ((Image)(resources.GetObject("unLockTs.Image")));
            this.unLockTs.ImageTransparentColor = Color.Magenta;
            this.unLockTs.Name = "unLockTs";
            this.unLockTs.Size = new Size(36, 36);
            this.unLockTs.Text = "课表解锁";
            this.unLockTs.Click += new EventHandler(this.unLockTs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 39);
            // 
            // RuleTs
            // 
            this.RuleTs.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.RuleTs.Image = ((Image)(resources.GetObject("RuleTs.Image")));
            this.RuleTs.ImageTransparentColor = Color.Magenta;
            this.RuleTs.Name = "RuleTs";
            this.RuleTs.Size = new Size(36, 36);
            this.RuleTs.Text = "规则";
            this.RuleTs.ToolTipText = "规则";
            this.RuleTs.Click += new EventHandler(this.RuleTs_Click);
            // 
            // CourseScheduleViewFm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(472, 353);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.MTool);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(480, 380);
            this.Name = "CourseScheduleViewFm";
            this.Text = "课程课表";
            this.Load += new EventHandler(this.CourseScheduleViewFm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.InfoSplit.Panel1.ResumeLayout(false);
            this.InfoSplit.Panel2.ResumeLayout(false);
            this.InfoSplit.ResumeLayout(false);
            ((ISupportInitialize)(this.SquadLsnGrid)).EndInit();
            ((ISupportInitialize)(this.NowCellSquadLsnGrid)).EndInit();
            this.MTool.ResumeLayout(false);
            this.MTool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
