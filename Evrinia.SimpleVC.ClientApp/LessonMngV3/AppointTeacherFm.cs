/*
 * Lets the user assign teachers to grade lessons: the left grid lists lessons from
 * AppointTeacherMng, filtered by grade and course pickers, and the right grid lists teachers from
 * a name query. Double-clicking a teacher, or pressing the arrow button, writes that teacher onto
 * every selected lesson. Nothing is saved until Save runs, either from its button or when the form
 * closes with OK. Selecting a lesson hands its course to the query panel, and selecting a teacher
 * shows that teacher's total periods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientBizLogic;
using TorsaRen;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Drawing;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using Evrinia.K12EM.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public partial class AppointTeacherFm : Form
    {
        IGridViewBind<EnVCTeacher> TeacherBind;
        IGridViewBind<ViewGradeLesson_AptTchr> SquadLessonBind;
        AppointTeacherMng Mng;

        public AppointTeacherFm()
        {
            InitializeComponent();
            Mng = new AppointTeacherMng();
        }

        private void AppointTeacherFm_Load(object sender, EventArgs e)
        {
            // The bindings are created here rather than in the constructor, and must exist before
            // the query below, because NameQueryUc_Query rebinds TeacherBind.
            TeacherBind = new GridViewBind<EnVCTeacher>(TeacherGrid, VCApp.UserConfig, VCApp.BindToExcel);
            SquadLessonBind = new GridViewBind<ViewGradeLesson_AptTchr>(SquadLessonGrid, VCApp.UserConfig, VCApp.BindToExcel);
            // The first teacher query is issued explicitly, since IsAutoDoQuery is false on the
            // panel.
            NameQueryUc.DoQuery();
            SquadLessonBind.Binding(Mng.ViewValues, VCApp.BizLogic.NowSolution.Name + "_教师安排");

            new TorsaRen.Extend.ControlEx.FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void TeacherGrid_DoubleClick(object sender, EventArgs e)
        {
            // The placeholder row has AutoId 0, so choosing it clears the assignment: TecherId
            // becomes 0 and TecherName null.
            EnVCTeacher tch = TeacherBind.Current;
            if(tch == null) return;
            foreach (var lesson in SquadLessonBind.SelectedObjects)
            {
                lesson.TecherId = tch.AutoId;
                lesson.TecherName = tch.AutoId == 0 ? null : tch.Name;
            }
            // The edits go only to the bound lesson objects; Save persists them through Mng.
            SquadLessonBind.Refresh();
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            ValueText<bool> vt = Mng.Save();
            // On failure the message is shown and the form stays open; on success nothing is
            // shown.
            if (!vt.Value) this.ShowErrInfo("保存失败, 信息: " + vt.Text);
        }

        private void AppointTeacherFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closing with OK saves; Cancel or the close box leaves unsaved edits behind. A
            // failed save still lets the form close.
            if(DialogResult == DialogResult.OK) SaveBtn_Click(null, null);
        }

        private void GradeWc_LoadItems(object sender, TorsaRen.Framework.Criterion.WhereCodeEventArgsInt e)
        {
            foreach (var item in Mng.GradeList)
            {
                e.Value.Add(item);
            }
        }

        private void GradeWc_WhereChanged(object sender, TorsaRen.Framework.Criterion.WhereNodeEventArgs e)
        {
            // CourseWc also raises this handler, so the list is always rebuilt from the full
            // Mng.ViewValues. For example, with grade enabled and course disabled, every lesson of
            // that grade is kept.
            var gradeItem = GradeWc.WhereAtom;
            var courseItem = CourseWc.WhereAtom;

            var es = Mng.ViewValues;

            if (gradeItem.Enabled)
                es = es.Where(x => x.GradeId == gradeItem.CompareValue);
            if (courseItem.Enabled)
                es = es.Where(x => x.Value.CourseId == courseItem.CompareValue);
            SquadLessonBind.Binding(es.ToList(), VCApp.BizLogic.NowSolution.Name + "_教师安排");
        }

        private void CourseWc_LoadItems(object sender, TorsaRen.Framework.Criterion.WhereCodeEventArgsInt e)
        {
            foreach (var item in Mng.CourseList)
            {
                e.Value.Add(item);
            }
        }

        private void NameQueryUc_Query(object sender, QueryEventArgs e)
        {
            EnVCTeacher old_tch = TeacherBind.Current;
            IList<EnVCTeacher> tchs = VCApp.BizLogic.BaseDataMng.TeacherMng.Query(e.Value, NameQueryUc.IsMainCourse ? this.NameQueryUc.MainCourse : null);
            // This placeholder row with AutoId 0 lets the user clear a lesson's teacher.
            tchs.Insert(0, new EnVCTeacher {Name = "空"});
            TeacherBind.Binding(tchs, VCApp.BizLogic.NowSolution.Name + "_教师");
            // After rebinding, the previously current teacher is selected again, matched by
            // AutoId, if it is still in the results.
            if (old_tch != null)
            {
                old_tch = tchs.FirstOrDefault(x => x.AutoId == old_tch.AutoId);
                if (old_tch != null) TeacherBind.Current = old_tch;
            }          
        }

        private void SquadLessonGrid_SelectionChanged(object sender, EventArgs e)
        {
            // When no lesson is current, the panel's course is set to null.
            EnVCCourse course = SquadLessonBind.Current == null ? null : VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetCourse(SquadLessonBind.Current.Value.CourseId);
            NameQueryUc.MainCourse = course;
        }

        private void TeacherGrid_SelectionChanged(object sender, EventArgs e)
        {
            var tch = TeacherBind.Current;
            // AutoId 0 is the placeholder row, so the label goes back to its default text.
            if (tch == null || tch.AutoId == 0) TeacherActCountSi.Text = "教师总课时";
            else
                this.TeacherActCountSi.Text = "教师 " + tch.Name + " 总课时：" + Mng.GetTchActCount(tch);
        }
    }
}
