/*
 * Builds an editable grid of lesson counts, one row per grade and course, seeded from the stored
 * grade lessons. It then validates the rows and saves only the changed ones for the current
 * solution. The constructor loads the rows, and Values is the list the form shows and edits. Save
 * runs ValuesCheck over every row before anything is sent, so one bad row blocks the whole save.
 */
using System.Collections.Generic;
using TorsaRen;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级课务(课务管理)
    /// </summary>
    public class GradeLessonMng
    {
        public GradeLessonMng()
        {
            this.LoadValues();
        }

        public void LoadValues()
        {
            // The list is replaced outright, so calling this again discards any unsaved edits.
            // Rows come grade by grade, each grade listing every course, so 3 grades and 10
            // courses give 30 rows.
            this.Values = new List<ViewGradeLesson_LsnMng>();
            var oldValues = VCApp.BizLogic.LessonMng.ListGradeLesson();

            foreach (var grade in VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachGrade())
            {
                foreach (var course in VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachCourse())
                {
                    var view = new ViewGradeLesson_LsnMng
                    {
                        Grade = grade,
                        Course = course,
                    };

                    // A pair with no stored record keeps the view's default counts. If several
                    // records match, only the first is used.
                    view.OldValue = oldValues.FirstOrDefault(x => x.GradeId == grade.AutoId && x.CourseId == course.AutoId);
                    if (view.OldValue != null)
                    {
                        view.LessonActCount = view.OldValue.LessonActCount;
                        view.DblLessonActCount = view.OldValue.DblLessonActCount;
                    }

                    this.Values.Add(view);
                }
            }
        }

        /// <summary>
        /// 供WinForm展示的数据集
        /// </summary>
        public IList<ViewGradeLesson_LsnMng> Values { get; set; }

        public IList<ViewGradeLesson_LsnMng> ValuesFiltrate(EnVCGrade grade)
        {
            // With no grade, the live list itself is returned, not a copy.
            if (grade == null) return this.Values;

            return this.Values.Where(x => x.Grade.AutoId == grade.AutoId).ToList();
        }

        public bool IsChanged
        {
            get
            {
                foreach (var value in this.Values) if (value.IsChanged) return true;
                return false;
            }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        public static bool Check(ViewGradeLesson_LsnMng value)
        {
            // Besides returning the result, this writes ErrInfo on the row and clears it when the
            // counts pass.
            var iscorrect = true;

            // Each double lesson uses two of the total. So 5 lessons with 3 doubles fails (5 < 6),
            // while 6 with 3 passes. Negative counts or a total above 30 also fail.
            if (value.LessonActCount < 0 || value.DblLessonActCount < 0
                || value.LessonActCount < value.DblLessonActCount * 2
                || value.LessonActCount > 30)
            {
                value.ErrInfo = "课时数错误";
                iscorrect = false;
            }
            else
            {
                value.ErrInfo = null;
            }

            return iscorrect;
        }

        public IList<ViewGradeLesson_LsnMng> ValuesCheck()
        {
            var ret = new List<ViewGradeLesson_LsnMng>();
            foreach (var value in this.Values)
            {
                if (!Check(value)) ret.Add(value);
            }

            return ret;
        }

        public ValueText<bool> Save()
        {
            var ret_CheckAll = this.ValuesCheck();
            if (ret_CheckAll.Count > 0)
            {
                var txt = ExString.Combination(", ", ret_CheckAll, x => x.GradeName + " " + x.CourseName + " 课节数 " + x.LessonActCount+"("+x.DblLessonActCount+")");

                return new ValueText<bool>(false, "课时数有错误: " + txt);
            }

            var changedOne = new List<EnVCGradeLesson>();

            foreach (var lvalue in this.Values)
            {
                // Unchanged rows are skipped, so if nothing changed an empty list is still passed
                // to SetGradeLesson.
                if (!lvalue.IsChanged) continue;

                var e = new EnVCGradeLesson
                {
                    CourseId = lvalue.Course.AutoId,
                    GradeId = lvalue.Grade.AutoId,
                    LessonActCount = lvalue.LessonActCount,
                    DblLessonActCount = lvalue.DblLessonActCount,
                    SolutionId = VCApp.BizLogic.NowSolution.AutoId
                };

                changedOne.Add(e);
            }

            var ret = VCApp.BizLogic.LessonMng.SetGradeLesson(changedOne);
            // Success means the business call returned a non-null Value; its Text is passed
            // through either way.
            return new ValueText<bool>(ret.Value != null, ret.Text);
        }
    }

}
