/*
 * Shows one teacher's schedule, with a grid of the teacher's squad lessons on top and a schedule
 * view with one cell per time below. Teacher must be set before the form loads. Loading creates
 * the lesson grid binding and then calls ReLoadSchedule. That method draws the cells, hooks their
 * double-click, fills the lesson list and finally lets ReLoadScheduleData put each time's acts
 * into its cell. Double-clicking a lesson row or a cell opens the schedule form of each squad in
 * the lesson. The tool buttons lock or unlock acts, edit the teacher's rules, or close the other
 * schedule forms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp.RuleMng;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public partial class TeacherScheduleViewFm : Form, IScheduleFm, IMemoryForm
    {
        public TeacherScheduleViewFm()
        {
            InitializeComponent();
        }

        public string GetIdentify()
        {
            return new DefMemoryFormImpl(this).GetIdentify();
        }

        /// <summary>
        /// Returns null unless ScheduleFmComm.IsLastThisScheduleFm holds for this form, so other
        /// open instances store no remembered value.
        /// </summary>
        public string GetRemValue()
        {
            if (!ScheduleFmComm.IsLastThisScheduleFm(this))
                return null;

            return new DefMemoryFormImpl(this).GetRemValue();
        }

        public void SetRemValue(string Value)
        {
            new DefMemoryFormImpl(this).SetRemValue(Value,true);
        }

        private EnVCTeacher teacher;
        public EnVCTeacher Teacher
        {
            get { return teacher; }
            set
            {
                teacher = value;
            }
        }
        public ISlnEntity Entity
        {
            get{ return Teacher;}
        }

        /// <summary>
        /// Created in the Load handler, so ReLoadSchedule must not run before the form has loaded.
        /// </summary>
        private IGridViewBind<ViewEntity> LessonGridBind;

        private void TchScheduleFm_Load(object sender, EventArgs e)
        {
            LessonGridBind = new GridViewBind<ViewEntity>(SquadLsnGrid, VCApp.UserConfig, VCApp.BindToExcel);

            ReLoadSchedule();

            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }
        /// <summary>
        /// Called from ReLoadSchedule right after the cells are drawn, so the handlers attach to
        /// the cells currently in the view.
        /// </summary>
        private void BindEvent()
        {
            foreach (TeacherScheduleViewCell cell in techerDataGrid1.EachCell())
                cell.MouseDoubleClick += CellDoubleClickHandler;
        }

        /// <summary>
        /// For each act in the clicked cell, looks up its squad lesson and opens the schedule form
        /// of every squad that lesson lists. For example, one act of a lesson shared by two squads
        /// opens two forms.
        /// </summary>
        private void CellDoubleClickHandler(object sender, MouseEventArgs e)
        {
            TeacherScheduleViewCell cell = sender as TeacherScheduleViewCell;
            EnVCSquadLesson lsn;
            EnVCSquad squad;
            foreach(ViewSquadLessonAct act in cell.ViewActs)
            {
                lsn = VCApp.BizLogic.LessonMng.LessonProvider.TryGetSquadLesson(act.Value.SquadLessonId);
                foreach(long squadId in lsn.EachSquadId())
                {
                    squad = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(squadId);
                    VCApp.OpenScheduleFm(null, new EventArgs<ISlnEntity>(squad));
                }
            }
        }

        /// <summary>
        /// Uses the grid's current row. With no selection it does nothing. Otherwise it opens a
        /// schedule form for each squad of that row's lesson.
        /// </summary>
        private void SquadLsnGrid_DoubleClick(object sender, EventArgs e)
        {
            ViewEntity ent = LessonGridBind.Current;
            
            if (null == ent) return;
            EnVCSquadLesson lsn = ent.Value as EnVCSquadLesson;
            EnVCSquad squad;
            foreach(long squadId in lsn.EachSquadId())
            {
                squad = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(squadId);
                VCApp.OpenScheduleFm(null, new EventArgs<ISlnEntity>(squad));
            }
        }

        /// <summary>
        /// Collects acts that are free and whose own time equals the time of the cell listing them.
        /// This skips acts that a cell shows under a different time. It locks all collected acts in
        /// one engine call, and makes no call when none qualify.
        /// </summary>
        private void LockTs_Click(object sender, EventArgs e)
        {
            List<VcLsnAct> lockActs = new List<VcLsnAct>();
            foreach(TeacherScheduleViewCell cell in techerDataGrid1.EachCell())
            {
                if (null == cell.ViewActs || cell.ViewActs.Count < 1) continue;
                foreach(ViewSquadLessonAct act in cell.ViewActs)
                {
                    if (!act.Value.IsFree || cell.Time != act.Value.Time) continue;
                    lockActs.Add(act.Value);
                }
            }
            if (lockActs.Count > 0) VCApp.BizLogic.Engine.LockActs(lockActs);
        }

        /// <summary>
        /// Mirrors LockTs_Click. It gathers locked acts that sit at their own cell's time, unlocks
        /// them together, and skips the engine call when the list is empty.
        /// </summary>
        private void unLockTs_Click(object sender, EventArgs e)
        {
            List<VcLsnAct> acts = new List<VcLsnAct>();
            
            foreach (TeacherScheduleViewCell cell in techerDataGrid1.EachCell())
            {
                if (null == cell.ViewActs || cell.ViewActs.Count < 1) continue;
                foreach (ViewSquadLessonAct act in cell.ViewActs)
                {
                    if (!act.Value.IsLocked || cell.Time != act.Value.Time) continue;
                    acts.Add(act.Value);
                }
            }
            
            if (acts.Count > 0) VCApp.BizLogic.Engine.UnLockActs(acts);
        }
        /// <summary>
        /// Opens the rule dialog modally for this teacher's entity, titled with the teacher's name.
        /// The using block disposes the dialog after it closes.
        /// </summary>
        private void RuleTs_Click(object sender, EventArgs e)
        {
            using (var fm = new EntityRuleFm())
            {
                fm.Entity = Entity;
                fm.Text = Teacher.Name;
                fm.ShowDialog();
            }
        }

        /// <summary>
        /// Closes the form when no solution is open. Otherwise it redraws the cells from the
        /// current solution, view style and providers, then rebinds their double-click. Next it
        /// rebuilds the lesson list from the engine's lessons for this teacher and loads the acts.
        /// The cells must exist before ReLoadScheduleData fills them.
        /// </summary>
        public void ReLoadSchedule()
        {
            if (null == VCApp.BizLogic.NowSolution)
            {
                Close();
                return;
            }

            Text = Teacher.Name;
            
            techerDataGrid1.DrawGridCells(VCApp.BizLogic.NowSolution, VCApp.ViewStyle, 
                VCApp.BizLogic.BaseDataMng.BaseDataProvider, VCApp.BizLogic.LessonMng.LessonProvider);
            BindEvent();

            var lsns = new List<ViewEntity>();
            foreach(EnVCSquadLesson lsn in VCApp.BizLogic.Engine.ListSquadLesson(Entity))
            {
                lsns.Add(ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, lsn));
            }
            LessonGridBind.Binding(lsns);
            
            ReLoadScheduleData();
        }

        /// <summary>
        /// Looks up each cell's time in the teacher's schedule and assigns those acts to the cell.
        /// A null schedule closes the form instead.
        /// </summary>
        public void ReLoadScheduleData()
        {    
            var values = ScheduleFmComm.GetSchedule(Entity as EnVCTeacher); 
            if (null == values)
            {
                Close();
                return;
            }
            foreach (TeacherScheduleViewCell cell in techerDataGrid1.EachCell())
            {
                cell.ViewActs = values[cell.Time];
            } 
        }

        public void SetFocuseTime(VcTime time)
        {

        }

        /// <summary>
        /// Keeps this form open and asks ScheduleFmComm to close the other schedule forms.
        /// </summary>
        private void CloseOtherScheduleFmTs_Click(object sender, EventArgs e)
        {
            ScheduleFmComm.CloseOtherScheduleFm(this);
        }
    } 
}
