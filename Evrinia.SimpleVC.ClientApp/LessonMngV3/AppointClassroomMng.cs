/*
 * Builds the rows of a grid for assigning classrooms to class lessons, and saves only the
 * assignments that changed. The constructor takes each lesson from the lesson manager's
 * ListNotCommonLsn and looks up its class, grade, course and classroom in the base data provider.
 * It fills one row per lesson, collects the grades and courses that occur into two id and name
 * lists, and sorts the rows by a composite key. The grid edits ClassroomId on a row while Value
 * still holds the lesson's stored Classroom1Id, so Save can tell which rows differ and send just
 * those to AppointLessonClassroom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;



namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{ 
    /// <summary>
    /// One grid row per lesson; properties carrying GridBindColumnAttribute get a column title, and
    /// the others hold the lesson, the sort key and ids.
    /// </summary>
    public class ViewGradeLesson_AptClsrm
    {
        /// <summary>
        /// The lesson the row was built from; its Classroom1Id stays the stored value, which Save
        /// compares against the row's ClassroomId.
        /// </summary>
        EnVCSquadLesson mValue;
        public EnVCSquadLesson Value { get { return mValue; } set { mValue = value; } }

        string mGradeName;
        [GridBindColumnAttribute(Title = "年级")]
        public string GradeName { get { return mGradeName; } set { mGradeName = value; } }

        string mSquadName;
        [GridBindColumnAttribute(Title = "班级名称")]
        public string SquadName { get { return mSquadName; } set { mSquadName = value; } }

        string mSquadShortName;
        [GridBindColumnAttribute(Title = "班级简称")]
        public string SquadShortName { get { return mSquadShortName; } set { mSquadShortName = value; } }

        string mCourseName;
        [GridBindColumnAttribute(Title = "课程名称", ReadOnly = true)]
        public string CourseName { get { return mCourseName; } set { mCourseName = value; } }

        string mCourseShortName;
        [GridBindColumnAttribute(Title = "课程简称", ReadOnly = true)]
        public string CourseShortName { get { return mCourseShortName; } set { mCourseShortName = value; } }
        
        /// <summary>
        /// 课节数
        /// </summary>
        [GridBindColumnAttribute(Title = "课节数")]
        public int LessonCount {
            get {
                // Has no setter and reads the lesson on every call, so Value must be set before
                // the grid reads this column.
                return Value.LessonActCount;
            }
        }

        string mSequence;
        /// <summary>
        /// 排序用
        /// </summary>
        public string Sequence { get { return mSequence; } set { mSequence = value; } }

        #region 隐藏列

        long mGradeId;
        /// <summary>
        /// 年级Id
        /// </summary>
        public long GradeId { get { return mGradeId; } set { mGradeId = value; } }
         
        /// <summary>
        /// Stays 0 when the lesson's classroom is not found; a change here, compared with
        /// Value.Classroom1Id, is what marks the row for saving.
        /// </summary>
        long mClassroomId;
        /// <summary>
        /// 场地Id
        /// </summary>
        public long ClassroomId { get { return mClassroomId; } set { mClassroomId = value; } }

        #endregion

        #region 显示列

        string mClassroomName;
        /// <summary>
        /// 场地名称
        /// </summary>
        [GridBindColumnAttribute(Title = "场地")]
        public string ClassroomName { get { return mClassroomName; } set { mClassroomName = value; } }

        #endregion
    }


    /// <summary>
    /// 指定场地管理
    /// 
    /// 可以对班级课节指定场地
    /// 完成后，将新的结果保存并覆盖原来的课程安排数据库
    /// </summary>
    public class AppointClassroomMng
    {
        /// <summary>
        /// Only grades that at least one built row belongs to, in the order EachGrade yields them.
        /// </summary>
        public IList<ValueText<long>> GradeList;

        public IList<ValueText<long>> CourseList;

        public IList<ViewGradeLesson_AptClsrm> ViewValues;

        public AppointClassroomMng()
        {
            // Every Try lookup below may return null, and each null is handled on its own: missing
            // class or course drops the row, missing grade or classroom leaves those fields empty.
            IDataProviderBaseData dp = VCApp.BizLogic.BaseDataMng.BaseDataProvider;

            this.ViewValues = new List<ViewGradeLesson_AptClsrm>();
            HashSet20<long> gradeIdSet = new HashSet20<long>();
            HashSet20<long> courseIdSet = new HashSet20<long>();

            foreach(EnVCSquadLesson lsn in VCApp.BizLogic.LessonMng.ListNotCommonLsn())
            {
                ViewGradeLesson_AptClsrm ViewValue = new ViewGradeLesson_AptClsrm();
                ViewValue.Value = lsn;

                EnVCSquad Squad = dp.TryGetSquad(lsn.Squad1Id);
                EnVCCourse Course = dp.TryGetCourse(lsn.CourseId);
                EnVCClassroom Classroom = dp.TryGetClassroom(lsn.Classroom1Id);
                // A lesson whose class or course is no longer there gets no row.
                if (Squad == null || Course == null) continue;

                // A row with no grade is still kept, with GradeId 0 and GradeName null.
                EnVCGrade Grade  = dp.TryGetGrade(Squad.GradeId);

                if (Grade != null)
                {
                    ViewValue.GradeId = Grade.AutoId;
                    ViewValue.GradeName = Grade.Name;

                    gradeIdSet.Add(Grade.AutoId);
                }

                ViewValue.SquadName = Squad.Name;
                ViewValue.SquadShortName = Squad.ShortName;

                // The sort key is the grade sequence padded to 4 characters, a '|', then the squad
                // sequence padded the same way, so rows group by grade before squad. A missing grade
                // gives four spaces in its place.
                ViewValue.Sequence = (Grade == null ? new string(' ', 4) : Grade.Sequence.ToUniform_LFill(4, ' '))+ "|" + Squad.Sequence.ToUniform_LFill(4, ' ');


                ViewValue.CourseName = Course.Name;
                ViewValue.CourseShortName = Course.ShortName;

                // The course sequence is appended as a third part, so rows of the same grade and
                // class sort by course; with space filling on the left, a sequence "2" becomes "
                // 2" and sorts before "  10".
                ViewValue.Sequence = ViewValue.Sequence + "|" + Course.Sequence.ToUniform_LFill(4, ' ');
                
                courseIdSet.Add(Course.AutoId);

                // With no classroom found, ClassroomId keeps its default 0 and ClassroomName stays
                // null.
                if (Classroom != null)
                {
                    ViewValue.ClassroomId = Classroom.AutoId;
                    ViewValue.ClassroomName = Classroom.Name;
                }

                ViewValues.Add(ViewValue);
            }

            this.GradeList = dp.EachGrade().Where(x => gradeIdSet.Contains(x.AutoId)).Select(
                x => new ValueText<long>(x.AutoId, x.Name)).ToList();
            // Each course text is its name, followed by the short name in parentheses only when
            // that is non-empty and differs; a name "Mathematics" with short name "Math" gives
            // "Mathematics(Math)", while an empty or equal short name gives "Mathematics".
            this.CourseList = dp.EachCourse().Where(x => courseIdSet.Contains(x.AutoId)).Select(
                x => new ValueText<long>(x.AutoId, x.Name + (string.IsNullOrEmpty(x.ShortName) || x.ShortName == x.Name ? null : "(" + x.ShortName + ")"))).ToList();
            // Replaces the list with a new sorted one, so the grid must bind ViewValues after
            // construction to see the sorted order.
            this.ViewValues = ViewValues.OrderBy(x => x.Sequence).ToList();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        public ValueText<bool> Save()
        {
            // Returns whatever AppointLessonClassroom reports; when no row changed, it is still
            // called with an empty list.
            List<EnVCSquadLesson> SquadLessons = new List<EnVCSquadLesson>();
            foreach(ViewGradeLesson_AptClsrm x in this.ViewValues)
            {
                // Only lessons whose classroom changed are collected, as copies holding the id and
                // the new classroom; the lesson itself changes only when the call below succeeds.
                if (x.Value.Classroom1Id != x.ClassroomId)
                {
                    // Fields of the copy other than AutoId and Classroom1Id keep their defaults.
                    SquadLessons.Add(new EnVCSquadLesson { AutoId = x.Value.AutoId, Classroom1Id = x.ClassroomId });
                }
            }

            return VCApp.BizLogic.LessonMng.AppointLessonClassroom(SquadLessons);
        }


    }
}
