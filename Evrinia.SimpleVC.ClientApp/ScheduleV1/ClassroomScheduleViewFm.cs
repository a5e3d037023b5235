/*
 * Form that shows one classroom's schedule, set through Classroom before the form loads. On load
 * it creates two grid bindings and calls ReLoadSchedule. ReLoadSchedule draws the cells, attaches
 * click handlers, lists the classroom's squad lessons, and then fills each cell from a time-keyed
 * matrix through ReLoadScheduleData. Clicking a cell lists its lessons, and double-clicking opens
 * schedule forms for the related squads. The lock and unlock buttons pass the cells' acts to the
 * engine. The form closes itself when there is no current solution or no schedule matrix.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.ClientApp.RuleMng;
using Evrinia.SimpleVC.Drawing;
using Evrinia.K12EM.UICommon;

using TorsaRen.Extend;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public partial class ClassroomScheduleViewFm : Form, IScheduleFm, IMemoryForm
    {
        /// <summary>
        /// Both bindings are created in the Load handler. The handlers and ReLoadSchedule use them,
        /// so they depend on Load having run first.
        /// </summary>
        IGridViewBind<ViewEntity> LessonGridBind;
        IGridViewBind<ViewEntity> NowCellSquadLsnGridBind;

        public ClassroomScheduleViewFm()
        {
            InitializeComponent();
        }

        public string GetIdentify()
        {
            return new DefMemoryFormImpl(this).GetIdentify();
        }

        public string GetRemValue()
        {
            // Only the form that ScheduleFmComm reports as the last of its kind returns a
            // remembered value. Other instances return null.
            if (ScheduleFmComm.IsLastThisScheduleFm(this))
                return new DefMemoryFormImpl(this).GetRemValue();
            else
                return null;
        }

        public void SetRemValue(string Value)
        {
            new DefMemoryFormImpl(this).SetRemValue(Value, true);
        }

        private EnVCClassroom classroom;
        public EnVCClassroom Classroom
        {
            get { return classroom; }
            set { classroom = value; }
        }

        /// <summary>
        /// Exposes Classroom as ISlnEntity for the engine, the shared schedule helpers and the rule
        /// form.
        /// </summary>
        public ISlnEntity Entity
        {
            get
            {
                return Classroom;
            }
        }

        private void ClassroomScheduleViewFm_Load(object sender, EventArgs e)
        {
            // The bindings must exist before ReLoadSchedule, which binds LessonGridBind.
            LessonGridBind = new GridViewBind<ViewEntity>(SquadLsnGrid, VCApp.UserConfig, VCApp.BindToExcel);
            NowCellSquadLsnGridBind = new GridViewBind<ViewEntity>(NowCellSquadLsnGrid, VCApp.UserConfig, VCApp.BindToExcel);
            ReLoadSchedule();

            // Created after the schedule is loaded. The instance is not stored in a field.
            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }

        private void BindEvent()
        {
            // Attaches the click and double-click handlers to each cell the grid currently holds.
            foreach (ClassroomScheduleViewCell cell in classroomDataGrid1.EachCell())
            {
                cell.MouseClick += new MouseEventHandler(CellClickHandler);
                cell.MouseDoubleClick += new MouseEventHandler(CellDoubleClickHandler);
            }
        }

        private void CellClickHandler(object sender, MouseEventArgs e)
        {
            ClassroomScheduleViewCell Cell = sender as ClassroomScheduleViewCell;
            // An empty or null cell still binds an empty list, which clears the lower-right grid.
            List<ViewEntity> LsnList = new List<ViewEntity>();
            if (Cell.ViewActs != null && Cell.ViewActs.Count>0)
            {
                foreach (ViewSquadLessonAct viewsquadlessonact in Cell.ViewActs)
                    LsnList.Add(ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider,
                        viewsquadlessonact.Value.SquadLesson));
            }
            NowCellSquadLsnGridBind.Binding(LsnList);
        }


        private void NowCellSquadLsnGrid_DoubleClick(object sender, EventArgs e)
        {
            ViewEntity ventity = this.NowCellSquadLsnGridBind.Current;
            // Current is null when no row is selected, and then nothing opens.
            if (ventity == null) return;
            EnVCSquadLesson Lsn = ventity.Value as EnVCSquadLesson;
            EnVCSquad s;
            // Opens one schedule form per squad of the lesson. A lesson with two squads opens two
            // forms.
            foreach (long sid in Lsn.EachSquadId())
            {
                s = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(sid);
                VCApp.OpenScheduleFm(null, new EventArgs<ISlnEntity>(s));
            }
        }

        private void CellDoubleClickHandler(object sender, MouseEventArgs e)
        {
            // Only professional classrooms respond to double-click. Unlike the grid double-clicks,
            // this opens only the lesson's Squad1Id schedule for each act.
            if (Classroom.TheType != ClassroomType.ProfessionalClassroom) return; 
            ClassroomScheduleViewCell Cell = sender as ClassroomScheduleViewCell;
            if (Cell.ViewActs == null) return;
            long squadId;
            EnVCSquad s;
            foreach (ViewSquadLessonAct act in Cell.ViewActs)
            {
                squadId = VCApp.BizLogic.LessonMng.LessonProvider.TryGetSquadLesson(act.Value.SquadLessonId).Squad1Id;
                s = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(squadId);
                VCApp.OpenScheduleFm(null, new EventArgs<ISlnEntity>(s));
            }
        }

        private void SquadLsnGrid_DoubleClick(object sender, EventArgs e)
        {
            ViewEntity ventity = this.LessonGridBind.Current;
            if (ventity == null) return;
            EnVCSquadLesson Lsn = ventity.Value as EnVCSquadLesson;
            EnVCSquad s;
            foreach (long sid in Lsn.EachSquadId())
            {
                s = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(sid);
                VCApp.OpenScheduleFm(null, new EventArgs<ISlnEntity>(s));
            }
        }
        private void LockTs_Click(object sender, EventArgs e)
        {
            // Collects the free acts across all cells. Each act is taken only from the cell whose
            // Time equals the act's own Time.
            List<VcLsnAct> acts=new List<VcLsnAct>();
            foreach (ClassroomScheduleViewCell cell in classroomDataGrid1.EachCell())
            {
                if (cell.ViewActs != null && cell.ViewActs.Count > 0)
                {
                    foreach (ViewSquadLessonAct act in cell.ViewActs)
                    {
                        if (act.Value.IsFree && cell.Time == act.Value.Time)
                            acts.Add(act.Value);
                    }
                }
            }
            // The engine is called only when at least one act qualifies.
            if (acts.Count > 0)
                VCApp.BizLogic.Engine.LockActs(acts);
        }

        private void unLockTs_Click(object sender, EventArgs e)
        {
            // Mirrors LockTs_Click, but collects locked acts so they can be unlocked.
            List<VcLsnAct> acts = new List<VcLsnAct>();
            foreach (ClassroomScheduleViewCell cell in classroomDataGrid1.EachCell())
            {
                if (cell.ViewActs != null && cell.ViewActs.Count > 0)
                {
                    foreach (ViewSquadLessonAct act in cell.ViewActs)
                    {
                        if (act.Value.IsLocked && cell.Time == act.Value.Time)
                            acts.Add(act.Value);
                    }
                }
            }
            if (acts.Count > 0)
                VCApp.BizLogic.Engine.UnLockActs(acts);
        }

        private void RuleTs_Click(object sender, EventArgs e)
        {
            // Opens the rule editor modally for this classroom, titled with the classroom's name.
            EntityRuleFm EntityRuleFm1 = new EntityRuleFm();
            EntityRuleFm1.Entity = this.Entity;
            EntityRuleFm1.Text = this.Classroom.Name;
            EntityRuleFm1.ShowDialog();
        }

        public void ReLoadSchedule()
        {
            // Without a current solution there is nothing to show, so the form closes.
            if (VCApp.BizLogic.NowSolution == null)
            {
                Close();
            }
            else
            {
                // Locking and unlocking are offered only for professional classrooms, matching the
                // cells' detailed display mode.
                LockTs.Enabled = Classroom.TheType == ClassroomType.ProfessionalClassroom;
                unLockTs.Enabled = Classroom.TheType == ClassroomType.ProfessionalClassroom;
                this.Text = Classroom.Name;
                // Cells are built here, so BindEvent and ReLoadScheduleData have to run after this
                // call to reach them.
                classroomDataGrid1.DrawGridCells(VCApp.BizLogic.NowSolution, VCApp.ViewStyle, VCApp.BizLogic.BaseDataMng.BaseDataProvider
                    , VCApp.BizLogic.LessonMng.LessonProvider,
                    Classroom.TheType == ClassroomType.ProfessionalClassroom
                    );

                BindEvent();

                List<ViewEntity> LsnList = new List<ViewEntity>();
                // Fills the upper-left grid with every squad lesson the engine lists for this
                // classroom.
                foreach (EnVCSquadLesson Lsn in VCApp.BizLogic.Engine.ListSquadLesson(Entity))
                    LsnList.Add(ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, Lsn));
                LessonGridBind.Binding(LsnList);

                ReLoadScheduleData();
            }
        }

        public void ReLoadScheduleData()
        {
            // The matrix maps each VcTime to the acts in that slot. A null matrix closes the form.
            VcTimeValueMatrix<List<ViewSquadLessonAct>> Matrix = ScheduleFmComm.GetSchedule(this.Entity as EnVCClassroom);
            if (Matrix == null)
            {
                Close();
            }
            else
            {
                foreach (ClassroomScheduleViewCell cell in classroomDataGrid1.EachCell())
                {
                    // Assigning the list triggers the cell's own Refresh, which updates its text
                    // and color.
                    cell.ViewActs= Matrix[cell.Time];
                }
            }
        }

        public void SetFocuseTime(VcTime time)
        {
            
        }

        private void CloseOtherScheduleFmTs_Click(object sender, EventArgs e)
        {
            // Delegates to ScheduleFmComm, passing this form so that helper can tell it apart from
            // the other schedule forms.
            ScheduleFmComm.CloseOtherScheduleFm(this);
        }
    }
}
