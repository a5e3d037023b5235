/*
 * Edits one lesson entry in a dialog. On load it clones Value, or builds a default normal lesson
 * of 4 lessons, into TmpValue. The picker buttons write the chosen ids into TmpValue and call
 * SetViewValue to redraw the read-only boxes. Save copies the kind, counts and remark from the
 * inputs, validates them, then adds or modifies through the lesson manager depending on AutoId and
 * raises the matching event. Save runs from FormClosing after OK, where a failure keeps the dialog
 * open, and from SaveAndAddBtn, which then starts a fresh lesson.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using TorsaRen;

using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

using Evrinia.SimpleVC.ClientApp.BaseDataSelect;
using TorsaRen.Extend;
using Evrinia.K12EM.Model;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public partial class CommonLessonEditFm : Form
    {
        public CommonLessonEditFm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The lesson being edited; null means a new one. Save compares against it to skip storing
        /// an unchanged lesson.
        /// </summary>
        public EnVCSquadLesson Value { get; set; }

        /// <summary>
        /// Working copy that every handler reads and writes; it is set in Load, so no handler may
        /// run before Load.
        /// </summary>
        public EnVCSquadLesson TmpValue { get; set; }
        /// <summary>
        /// Raised by Save with the stored lesson returned by the add call; it is invoked directly,
        /// so it needs a subscriber before a new lesson is saved.
        /// </summary>
        public EventHandler<EventArgs<EnVCSquadLesson>> AfterAddValue;
        /// <summary>
        /// Raised with TmpValue after a successful modify, also invoked directly with a null
        /// sender.
        /// </summary>
        public EventHandler<EventArgs<EnVCSquadLesson>> AfterModityValue;

        private void CommonLessonEditFm_Load(object sender, EventArgs e)
        {
            //取出Value成员
            if (Value == null)
                TmpValue = new EnVCSquadLesson { LessonKind = LessonKind.Normal, LessonActCount = 4 };
            else
                TmpValue = Value.Clone();

            //取出TmpValue成员
            LsnKind_NormalRbtn.Checked = TmpValue.LessonKind == LessonKind.Normal;
            LsnKind_SelfStudyRbtn.Checked = !LsnKind_NormalRbtn.Checked;
            // LessonActCountNud accepts 1 to 30 and DblLsnActCountNud 0 to 15, so a stored count
            // outside these ranges makes NumericUpDown throw here.
            LessonActCountNud.Value = TmpValue.LessonActCount;
            DblLsnActCountNud.Value = TmpValue.DblLessonActCount;
            RemarkTb.Text = TmpValue.Remark;

            SetViewValue(TmpValue);

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        /// <summary>
        /// Refreshes only the course, class, teacher and classroom boxes; the kind, counts and
        /// remark inputs are left as they are.
        /// </summary>
        private void SetViewValue(EnVCSquadLesson squadLsn)
        {
            var tmpViewSquadLsn = new ViewSquadLesson(VCApp.BizLogic.BaseDataMng.BaseDataProvider, squadLsn);

            var c = squadLsn.CourseId > 0 ? VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetCourse(squadLsn.CourseId) : null; //取出课程
            // Shows "Name(ShortName)" unless both are equal, e.g. Name "Mathematics", ShortName
            // "Math" gives "Mathematics(Math)"; empty when no course is set or it is not found.
            CourseTb.Text = c == null ? null : (c.Name == c.ShortName ? c.Name : (c.Name + "(" + c.ShortName + ")"));

            SquadLab.Text = tmpViewSquadLsn.SquadNames == tmpViewSquadLsn.SquadShortNames ? tmpViewSquadLsn.SquadNames : (tmpViewSquadLsn.SquadNames + "(" + tmpViewSquadLsn.SquadShortNames + ")");
            TeacherLab.Text = tmpViewSquadLsn.TeacherNames;
            ClassroomLab.Text = tmpViewSquadLsn.ClassroomNames;

            CommonLsnFixedTb.Text = "";
        }

        private void CourseSltBtn_Click(object sender, EventArgs e)
        {
            // The current course is passed as the preselection, and the checked self-study option
            // goes along with it; Key false means the picker was cancelled.
            var rst = BaseDataSelectCommon.SelectCourse(null, TmpValue.CourseId == 0 ? null : new EnVCCourse() { AutoId = TmpValue.CourseId },  LsnKind_SelfStudyRbtn.Checked);
            if (rst.Key == false)
                return;
            else
            {
                // Picking the same course changes nothing; a null pick clears the course to 0.
                if (rst.Value != null && rst.Value.AutoId == TmpValue.CourseId)
                    return;

                TmpValue.CourseId = rst.Value == null ? 0 : rst.Value.AutoId;
                SetViewValue(TmpValue);
            }
        }

        private void SquadSltBtn_Click(object sender, EventArgs e)
        {
            var oldSelect = new List<EnVCSquad>();
            foreach (var autoId in TmpValue.EachSquadId())
                oldSelect.Add(new EnVCSquad() { AutoId = autoId });

            // A null result means cancelled; otherwise the picked ids replace the whole class
            // list.
            var slt = BaseDataSelectCommon.SelectSquads(null, oldSelect, VCApp.BizLogic.Engine.MaxLsnSquadCombina);
            if (slt != null)
            {
                var newSelIds = new List<long>();
                foreach (var cr in slt)
                    newSelIds.Add(cr.AutoId);

                TmpValue.SquadIdList = newSelIds;

                SetViewValue(TmpValue);
            }
        }

        private void TeacherSltBtn_Click(object sender, EventArgs e)
        {
            var oldSelect = new List<EnVCTeacher>();
            foreach (var autoId in TmpValue.EachTeacherId())
                oldSelect.Add(new EnVCTeacher() { AutoId = autoId });

            var course = TmpValue.CourseId == 0 ? null : VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetCourse(TmpValue.CourseId);
            // The current course, if any, goes to the teacher picker, with at most 4 teachers.
            var slt = BaseDataSelectCommon.SelectTeachers(null, course, oldSelect, 4);
            if (slt != null)
            {
                var newSelIds = new List<long>();
                foreach (var cr in slt)
                    newSelIds.Add(cr.AutoId);

                TmpValue.TeacherIdList = newSelIds;

                SetViewValue(TmpValue);
            }
        }

        private void ClassroomSltBtn_Click(object sender, EventArgs e)
        {
            var oldSelect = new List<EnVCClassroom>();
            foreach (var autoId in TmpValue.EachClassroomId())
                oldSelect.Add(new EnVCClassroom() { AutoId = autoId });

            var slt = BaseDataSelectCommon.SelectClassrooms(null, oldSelect, 4);
            if (slt != null)
            {
                var newSelIds = new List<long>();
                foreach (var cr in slt)
                    newSelIds.Add(cr.AutoId);

                TmpValue.ClassroomIdList = newSelIds;

                SetViewValue(TmpValue);
            }
        }

        private void SaveAndAddBtn_Click(object sender, EventArgs e)
        {
            var ok = Save();
            if (ok)
            {
                ExUI.ShowInfo("特殊课务保存成功");

                // Clearing Value stops the next Save from comparing against the lesson just
                // stored, and the new TmpValue has AutoId 0, so it is added.
                Value = null;
                TmpValue = new EnVCSquadLesson { LessonKind = LessonKind.Normal, LessonActCount = 4 };

                SetViewValue(TmpValue);
            }
        }

        private void CommonLessonEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close saves; any other close discards the edits.
            if (DialogResult != DialogResult.OK) return;
            e.Cancel = !Save();
        }

        private bool Save()
        {
            //取出临时的特殊课务，并且检查数据是否合法
            TmpValue.LessonKind = LsnKind_NormalRbtn.Checked ? LessonKind.Normal : LessonKind.SelfStudy;
            TmpValue.LessonActCount = (int)LessonActCountNud.Value;
            TmpValue.DblLessonActCount = (int)DblLsnActCountNud.Value;
            TmpValue.Remark = RemarkTb.Text.Trim();

            if (TmpValue.LessonKind == LessonKind.Normal && TmpValue.CourseId == 0)
            { ExUI.ShowErrInfo("正课必须指定课程"); return false; }

            if (!TmpValue.HasSquad) { ExUI.ShowErrInfo("课务必须指定班级"); return false; }
            // Repeats the 1 to 30 rule in code.
            if (TmpValue.LessonActCount <= 0 || TmpValue.LessonActCount > 30)
            { ExUI.ShowErrInfo("课时必须大于0，小于等于" + 30); return false; }

            // Each double lesson uses two lessons: a count of 5 allows 2 doubles (4 ≤ 5), while 3
            // doubles fail (6 > 5).
            if (TmpValue.DblLessonActCount * 2 > TmpValue.LessonActCount)
            { ExUI.ShowErrInfo("连堂次数设置错误"); return false; }

            //如果无变化，则直接退出
            if (Value != null && Value.CompProperty(TmpValue))
                return true;

            // AutoId 0 marks a lesson not yet stored.
            if (TmpValue.AutoId == 0)
            {
                var rst = VCApp.BizLogic.LessonMng.AddCommonLesson(TmpValue);
                // A null Value means the add failed, and Text holds the message shown.
                if (rst.Value != null)
                    AfterAddValue(null, new EventArgs<EnVCSquadLesson>(rst.Value));
                else
                { ExUI.ShowErrInfo("新增失败，信息：" + rst.Text); return false; }
            }
            else
            {
                var rst = VCApp.BizLogic.LessonMng.ModifyCommonLesson(TmpValue);
                if (rst.Value)
                    AfterModityValue(null, new EventArgs<EnVCSquadLesson>(TmpValue));
                else
                { ExUI.ShowErrInfo("修改失败，信息：" + rst.Text); return false; }
            }

            return true;
        }

        private void CommonLsnFixedBtn_Click(object sender, EventArgs e)
        {
            // The fixed-time control is hidden and only shows this message.
            ExUI.ShowInfo("抱歉，暂不支持");
        }
    }
}
