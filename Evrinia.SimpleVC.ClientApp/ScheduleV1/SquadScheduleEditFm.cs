/*
 * Shows one squad's timetable as a grid of cells, with tabs above it for the unscheduled lesson
 * acts and for the rule and clash sources of the focused act, and lets the user move acts by drag
 * and drop. Loading creates the grid bindings, draws the cells, hooks mouse and drag events on
 * every cell and on the unscheduled grid, then pulls the squad's schedule bag and its rule and
 * clash matrices from the engine. A click sets FocusedAct and repaints the cell states. A drag
 * marks the allowed cells, runs a modal drag loop, and only then asks the engine to move the act.
 * Toolbar buttons lock, unlock or schedule acts through the same engine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp.RuleMng;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 班级课表：显示规则与冲突，拖放调课，锁定与解锁，排未排课节
    /// </summary>
    public partial class SquadScheduleEditFm : Form, IScheduleFm, IMemoryForm
    {
        /// <summary>
        /// Shared by all cell handlers: it holds the grid mode (common or inDrop) and the matrices
        /// indexed by VcTime that ResetCells, BeginDrag and AllowDrop read.
        /// </summary>
        ScheduleEditState State = new ScheduleEditState();
        IGridViewBind<ViewSquadLessonAct> UnScheduledBind;
        IGridViewBind<VcLsnActRuleSourceItem> RuleSourceBind;
        IGridViewBind<VcLsnActClashSourceItem> ClashSourceBind;
        /// <summary>
        /// 被点中的课节
        /// </summary>
        ViewSquadLessonAct FocusedAct;
        /// <summary>
        /// Where the left button went down; MouseMoveHandler measures the drag distance from this
        /// point.
        /// </summary>
        Point DownXY;
        /// <summary>
        /// 拖放的目标时间，移回未排列表时为不可用的时间
        /// </summary>
        VcTime? DropTime;

        public SquadScheduleEditFm()
        {
            InitializeComponent();
        }

        public string GetIdentify()
        {
            return new DefMemoryFormImpl(this).GetIdentify();
        }

        public string GetRemValue()
        {
            // Returns null, so nothing is remembered for this form, unless
            // ScheduleFmComm.IsLastThisScheduleFm reports true for it.
            if (!ScheduleFmComm.IsLastThisScheduleFm(this))
                return null;
            return new DefMemoryFormImpl(this).GetRemValue();
        }

        public void SetRemValue(string Value)
        {
            new DefMemoryFormImpl(this).SetRemValue(Value, true);
        }

        public EnVCSquad Squad { get; set; }

        public ISlnEntity Entity
        {
            get { return Squad; }
        }

        private void SquadScheduleEditFm_Load(object sender, EventArgs e)
        {
            // The binds must exist before ReLoadSchedule, because ReLoadScheduleData and
            // ShowSources call Binding on them. The unscheduled grid gets the same four handlers
            // as the cells, and the handlers tell the two sources apart by whether sender is a
            // SquadScheduleEditCell.
            UnScheduledBind = new GridViewBind<ViewSquadLessonAct>(UnScheduledGrid, VCApp.UserConfig, VCApp.BindToExcel);
            RuleSourceBind = new GridViewBind<VcLsnActRuleSourceItem>(RuleSourceGrid, VCApp.UserConfig, VCApp.BindToExcel);
            ClashSourceBind = new GridViewBind<VcLsnActClashSourceItem>(ClashSourceGrid, VCApp.UserConfig, VCApp.BindToExcel);
            UnScheduledGrid.MouseDown += MouseDownHandler;
            UnScheduledGrid.MouseMove += MouseMoveHandler;
            UnScheduledGrid.DragEnter += DragEnterHandler;
            UnScheduledGrid.DragDrop += DragDropHandler;
            ReLoadSchedule();

            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }

        /// <summary>
        /// 须在DrawGridCells之后，为新画的格子挂上事件
        /// </summary>
        private void BindEvent()
        {
            foreach (SquadScheduleEditCell cell in squadScheduleEditGrid1.EachCell())
            {
                cell.AllowDrop = true;
                cell.MouseDown += MouseDownHandler;
                cell.MouseMove += MouseMoveHandler;
                cell.DragEnter += DragEnterHandler;
                cell.DragDrop += DragDropHandler;
            }
        }

        public void ReLoadSchedule()
        {
            // Without an open solution there is nothing to draw, so the form closes itself.
            if (VCApp.BizLogic.NowSolution == null)
            {
                Close();
                return;
            }
            Text = Squad.Name;
            // After drawing, events and then data are attached to the cells that EachCell returns,
            // in that order.
            squadScheduleEditGrid1.DrawGridCells(VCApp.BizLogic.NowSolution, VCApp.ViewStyle,
                VCApp.BizLogic.BaseDataMng.BaseDataProvider, VCApp.BizLogic.LessonMng.LessonProvider);
            BindEvent();
            ReLoadScheduleData();
        }

        /// <summary>
        /// 重取班级课表、规则与冲突矩阵；焦点按课节AutoId保留
        /// </summary>
        public void ReLoadScheduleData()
        {
            Bag_SquadSchedule bag = VCApp.BizLogic.Engine.GetScheduleBag_Squad(Squad);
            // A null bag from the engine closes the form instead of leaving old cells on screen.
            if (bag == null)
            {
                Close();
                return;
            }
            IDataProviderBaseData bd = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            // The view objects are rebuilt below, so focus is carried across by AutoId; 0 means
            // nothing was focused.
            long focusedId = FocusedAct == null ? 0 : FocusedAct.Value.AutoId;
            FocusedAct = null;
            // A reload also ends any drag mode.
            State.State = SquadScheduleEditGridState.common;
            State.RuleMatrix = VCApp.BizLogic.Engine.GetRuleMatrix(Squad);
            State.ClashMatrix = VCApp.BizLogic.Engine.GetClashMatrix(Squad);

            // 连堂课的两个格子共用一个显示对象
            var views = new Dictionary<long, ViewSquadLessonAct>();
            foreach (SquadScheduleEditCell cell in squadScheduleEditGrid1.EachCell())
            {
                VcLsnAct act = bag.ActMatrix[cell.Time];
                ViewSquadLessonAct view = null;
                // Both cells of a double lesson get the same view object, so the reference
                // comparisons in ResetCells, BeginDrag and AllowDrop treat them as one act; an act
                // filling periods 3 and 4 of a day is wrapped once, and both cells point to it.
                if (act != null && !views.TryGetValue(act.AutoId, out view))
                    views[act.AutoId] = view = new ViewSquadLessonAct(bd, act);
                cell.ViewAct = view;
            }
            var unScheduled = new List<ViewSquadLessonAct>();
            foreach (VcLsnAct act in bag.UnScheduledActs)
                unScheduled.Add(new ViewSquadLessonAct(bd, act));
            UnScheduledBind.Binding(unScheduled);

            // Searches the new views for the old AutoId; if none matches, FocusedAct stays null
            // and ShowSources empties both source tabs.
            foreach (ViewSquadLessonAct view in System.Linq.Enumerable.Concat(views.Values, unScheduled))
                if (view.Value.AutoId == focusedId) FocusedAct = view;
            ResetCells();
            ShowSources();
        }

        /// <summary>
        /// 按规则、冲突和焦点重设各格子的状态
        /// </summary>
        private void ResetCells()
        {
            foreach (SquadScheduleEditCell cell in squadScheduleEditGrid1.EachCell())
            {
                cell.Rule = State.RuleMatrix[cell.Time];
                cell.IsClash = State.ClashMatrix[cell.Time];
                // focused marks the cells holding this very view; likeFocused marks the other acts
                // of the same squad lesson, matched by SquadLessonId.
                if (FocusedAct != null && cell.ViewAct == FocusedAct)
                    cell.State = SquadScheduleEditCellState.focused;
                else if (FocusedAct != null && cell.ViewAct != null && cell.ViewAct.Value.SquadLessonId == FocusedAct.Value.SquadLessonId)
                    cell.State = SquadScheduleEditCellState.likeFocused;
                else
                    cell.State = SquadScheduleEditCellState.common;
            }
        }

        /// <summary>
        /// 焦点课节的规则来源与冲突来源
        /// </summary>
        private void ShowSources()
        {
            // With no focus, both grids are bound to null.
            RuleSourceBind.Binding(FocusedAct == null ? null : VCApp.BizLogic.Engine.ListRuleSource(FocusedAct.Value));
            ClashSourceBind.Binding(FocusedAct == null ? null : VCApp.BizLogic.Engine.ListClashSource(FocusedAct.Value));
        }

        /// <summary>
        /// 点中课节：重设格子，并通知浮动课表显示其教师课表、标出其时间
        /// </summary>
        private void FocusAct(ViewSquadLessonAct view, VcTime time)
        {
            FocusedAct = view;
            ResetCells();
            ShowSources();
            // Once the focus is cleared, no teacher or time message is sent.
            if (view == null) return;
            // Only the first teacher id is examined: the loop breaks after it whether or not the
            // teacher was found.
            foreach (long teacherId in view.Value.SquadLesson.EachTeacherId())
            {
                EnVCTeacher teacher = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetTeacher(teacherId);
                if (teacher != null)
                    VCApp.BizLogic.UI.UIMessageHandler(Message_UI.ReferenceEntityChanged, teacher);
                break;
            }
            // Unscheduled acts are focused with a default VcTime, the same value a drop onto the
            // unscheduled grid uses.
            VCApp.BizLogic.UI.UIMessageHandler(Message_UI.FocuseActChanged, time);
        }

        private void MouseDownHandler(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            DownXY = e.Location;
            SquadScheduleEditCell cell = sender as SquadScheduleEditCell;
            if (cell != null)
                FocusAct(cell.ViewAct, cell.Time);
            else
            {
                // HitTest gives a negative row on the header or on empty space, so only a real row
                // sets the focus; the row index is used directly as an index into the bind's
                // DataSource.
                int row = UnScheduledGrid.HitTest(e.X, e.Y).RowIndex;
                if (row >= 0) FocusAct(UnScheduledBind.DataSource[row], new VcTime());
            }
        }

        /// <summary>
        /// 拖动未锁定、非固定的课节：课表中的或未排列表中的
        /// </summary>
        private void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Movement under 5 pixels on both axes counts as part of the click, not as a drag.
            if (Math.Abs(e.X - DownXY.X) < 5 && Math.Abs(e.Y - DownXY.Y) < 5) return;
            if (FocusedAct == null || !FocusedAct.Value.IsFree) return;
            SquadScheduleEditCell cell = sender as SquadScheduleEditCell;
            // A drag starts only from where the focused act sits: from a cell, that cell must hold
            // FocusedAct; from the unscheduled grid, FocusedAct must be one of its rows.
            if (cell == null ? !UnScheduledBind.DataSource.Contains(FocusedAct) : cell.ViewAct != FocusedAct) return;

            ViewSquadLessonAct view = FocusedAct;
            BeginDrag(view);
            // DoDragDrop does not return until the drop or cancel, and DragDropHandler sets
            // DropTime during it. A null value afterwards therefore means the drag was cancelled
            // or dropped on a refused target.
            DropTime = null;
            (sender as Control).DoDragDrop(view, DragDropEffects.Move);
            // Drop markings are cleared before the move is tried, so a failed move still leaves
            // the grid unmarked.
            State.State = SquadScheduleEditGridState.common;
            ResetCells();
            if (DropTime != null)
                DropAct(view, DropTime.Value);
        }

        /// <summary>
        /// 取可放置矩阵和拖放时的规则矩阵，标出可放置的格子
        /// </summary>
        private void BeginDrag(ViewSquadLessonAct view)
        {
            State.State = SquadScheduleEditGridState.inDrop;
            State.AllowDropMatrix = VCApp.BizLogic.Engine.GetAllowDropMatrix(view.Value);
            State.RuleMatrixAtDrap = VCApp.BizLogic.Engine.GetRuleMatrixAtDrap(view.Value);
            foreach (SquadScheduleEditCell cell in squadScheduleEditGrid1.EachCell())
            {
                // Cells of the dragged act, and cells the engine forbids, keep the states
                // ResetCells gave them. Allowed cells show the drag-time rule and become
                // dropTarget when empty or dropTargetAndlikeIt when occupied.
                if (cell.ViewAct == view || !State.AllowDropMatrix[cell.Time]) continue;
                cell.Rule = State.RuleMatrixAtDrap[cell.Time];
                cell.State = cell.ViewAct == null ? SquadScheduleEditCellState.dropTarget : SquadScheduleEditCellState.dropTargetAndlikeIt;
            }
        }

        private bool AllowDrop(object target, ViewSquadLessonAct view)
        {
            if (view == null || State.State != SquadScheduleEditGridState.inDrop) return false;
            SquadScheduleEditCell cell = target as SquadScheduleEditCell;
            // 移回未排列表：须是已排的课节
            return cell == null ? !UnScheduledBind.DataSource.Contains(view) : cell.ViewAct != view && State.AllowDropMatrix[cell.Time];
        }

        private void DragEnterHandler(object sender, DragEventArgs e)
        {
            // Data that is not a ViewSquadLessonAct arrives as null and is refused.
            e.Effect = AllowDrop(sender, e.Data.GetData(typeof(ViewSquadLessonAct)) as ViewSquadLessonAct) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void DragDropHandler(object sender, DragEventArgs e)
        {
            // The check is repeated at drop time. Only the target is recorded here; the move
            // itself waits until DoDragDrop returns in MouseMoveHandler.
            if (!AllowDrop(sender, e.Data.GetData(typeof(ViewSquadLessonAct)) as ViewSquadLessonAct)) return;
            SquadScheduleEditCell cell = sender as SquadScheduleEditCell;
            DropTime = cell == null ? new VcTime() : cell.Time;
        }

        /// <summary>
        /// 调课（时间不可用时移出课表）；引擎通知界面重载，焦点时间随之移动
        /// </summary>
        private void DropAct(ViewSquadLessonAct view, VcTime time)
        {
            // rt.Value tells whether the move succeeded, and rt.Text carries the engine's message
            // on failure.
            ValueText<bool> rt = VCApp.BizLogic.Engine.DragAct(view.Value, time);
            if (!rt.Value)
                ExUI.ShowErrInfo("调课失败, 信息: " + rt.Text);
            else
                VCApp.BizLogic.UI.UIMessageHandler(Message_UI.FocuseActChanged, time);
        }

        /// <summary>
        /// 本班已排的课节中合于match的；连堂课只取其开始的格子
        /// </summary>
        private List<VcLsnAct> PlacedActs(Predicate<VcLsnAct> match)
        {
            var acts = new List<VcLsnAct>();
            foreach (SquadScheduleEditCell cell in squadScheduleEditGrid1.EachCell())
                if (cell.ViewAct != null && match(cell.ViewAct.Value) && cell.Time == cell.ViewAct.Value.Time)
                    acts.Add(cell.ViewAct.Value);
            return acts;
        }

        /// <summary>
        /// 锁定本班已排的全部自由课节
        /// </summary>
        private void LockTs_Click(object sender, EventArgs e)
        {
            // Free acts placed in this squad's grid are sent in one call; nothing is sent when the
            // list is empty.
            List<VcLsnAct> acts = PlacedActs(x => x.IsFree);
            if (acts.Count > 0) VCApp.BizLogic.Engine.LockActs(acts);
        }

        private void unLockTs_Click(object sender, EventArgs e)
        {
            // Mirror of locking: only the locked acts placed in the grid are collected.
            List<VcLsnAct> acts = PlacedActs(x => x.IsLocked);
            if (acts.Count > 0) VCApp.BizLogic.Engine.UnLockActs(acts);
        }

        private void ScheduleFailActsTs_Click(object sender, EventArgs e)
        {
            VCApp.BizLogic.Engine.ScheduleFailActs(Squad);
        }

        private void RuleTs_Click(object sender, EventArgs e)
        {
            // Opened modally for this squad's entity, titled with the squad name.
            var fm = new EntityRuleFm();
            fm.Entity = Entity;
            fm.Text = Squad.Name;
            fm.ShowDialog();
        }

        private void CloseOtherScheduleFmTs_Click(object sender, EventArgs e)
        {
            ScheduleFmComm.CloseOtherScheduleFm(this);
        }

        /// <summary>
        /// 本界面的焦点由点击设置，不随其它界面的焦点时间改变
        /// </summary>
        public void SetFocuseTime(VcTime time)
        {
        }
    }
}
