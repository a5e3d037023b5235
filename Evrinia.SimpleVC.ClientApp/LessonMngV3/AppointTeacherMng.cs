/*
 * Builds a teacher-assignment view from lessons that are not common lessons. Each lesson is joined
 * to its class, course, grade and teacher from base data, and the rows are sorted by grade, class
 * and course. The constructor also collects the grades and courses that appear in rows as id/text
 * lists. It sums each teacher's lesson counts over common lessons so that GetTchActCount can add
 * them to the rows currently assigned to that teacher. GetTchActCount and Save read each row's
 * TecherId as it stands, and Save sends only rows whose teacher differs from the lesson's.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;
using TorsaRen;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class AppointTeacherMng
    {
        /// <summary>
        /// Teacher id mapped to summed LessonActCount over common lessons. It is filled once, in
        /// the constructor, so later changes to common lessons are not seen.
        /// </summary>
        private IDictionary<long, int> TchActCountAtCommonLsn;

        /// <summary>
        /// Grades that have at least one row, in EachGrade order, as id and name.
        /// </summary>
        public IList<ValueText<long>> GradeList;
        /// <summary>
        /// Courses that have at least one row, in EachCourse order, as id and display text.
        /// </summary>
        public IList<ValueText<long>> CourseList;
        /// <summary>
        /// One row per non-common lesson whose class and course exist, sorted by Sequence by the
        /// end of the constructor.
        /// </summary>
        public IList<ViewGradeLesson_AptTchr> ViewValues;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AppointTeacherMng()
        {
            IDataProviderBaseData baseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;           

            this.ViewValues = new List<ViewGradeLesson_AptTchr>();
            // Ids are added only for rows that are kept, so neither list offers a grade or course
            // that has no row.
            var gradeIdSet = new HashSet20<long>();
            var courseIdSet = new HashSet20<long>();
            foreach (EnVCSquadLesson item in VCApp.BizLogic.LessonMng.ListNotCommonLsn())
            {
                var x = new ViewGradeLesson_AptTchr()
                {
                    Value = item,                    
                };
                EnVCSquad squad = baseData.TryGetSquad(item.Squad1Id);
                EnVCCourse course = baseData.TryGetCourse(item.CourseId);
                EnVCTeacher teacher = baseData.TryGetTeacher(item.Teacher1Id);
                // A lesson whose class or course is no longer there gets no row; grade and teacher
                // may be null.
                if (squad == null || course == null) continue;
                EnVCGrade grade = baseData.TryGetGrade(squad.GradeId);
                if (grade != null)
                {
                    x.GradeId = grade.AutoId;
                    x.GradeName = grade.Name;
                    gradeIdSet.Add(grade.AutoId);
                }
                x.SquadName = squad.Name;
                x.SquadShortName = squad.ShortName;
                // Sort key: grade sequence left-padded to 4 characters (4 spaces when the grade is
                // missing), then "|" and the squad sequence, then "|" and the course sequence, each
                // padded the same way. It is compared as a string, so grade "3" becomes "   3" and
                // sorts before "  12".
                x.Sequence = (grade == null ? new string(' ', 4) : ExString.ToUniform_LFill(grade.Sequence, 4, ' ')) + "|" + ExString.ToUniform_LFill(squad.Sequence, 4, ' ');
                x.CourseName = course.Name;
                x.CourseShortName = course.ShortName;
                x.Sequence += "|" + ExString.ToUniform_LFill(course.Sequence, 4, ' ');
                courseIdSet.Add(course.AutoId);                

                // With no teacher, TecherId and TecherName stay unset, and Save compares that
                // unset id with the lesson's Teacher1Id.
                if (teacher != null)
                {
                    x.TecherId = teacher.AutoId;
                    x.TecherName = teacher.Name;
                }
                ViewValues.Add(x);
            }


            this.GradeList = new List<ValueText<long>>();
            this.CourseList = new List<ValueText<long>>();

            this.GradeList = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachGrade()
                .Where(x => gradeIdSet.Contains(x.AutoId))
                .Select(x => new ValueText<long>(x.AutoId, x.Name)).ToList();

            this.CourseList = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachCourse()
                .Where(x=> courseIdSet.Contains(x.AutoId))
                .Select(x => new ValueText<long>(x.AutoId, x.Name+(string.IsNullOrEmpty(x.ShortName)||x.ShortName==x.Name?null:"("+x.ShortName+")"))).ToList();

            //按年级、班级、课程排序
            ViewValues = ViewValues.OrderBy(x => x.Sequence).ToList();

            //统计各位老师在公共课中的课时数
            BuildTchActCountAtCommonLsn();
        }

        /// <summary>
        /// 统计各位老师在公共课中的课时数
        /// </summary>
        private void BuildTchActCountAtCommonLsn()
        {
            TchActCountAtCommonLsn = new Dictionary<long, int>();
            foreach (EnVCSquadLesson lsn in VCApp.BizLogic.LessonMng.ListCommonLesson())
            {
                // A lesson with several teachers adds its full LessonActCount to each of them.
                foreach (long item in lsn.EachTeacherId())
                {
                    if (TchActCountAtCommonLsn.ContainsKey(item))
                        TchActCountAtCommonLsn[item] += lsn.LessonActCount;
                    else
                        TchActCountAtCommonLsn.Add(item, lsn.LessonActCount);
                }
            }
        }

        /// <summary>
        /// 获取的所有课时数
        /// </summary>
        public int GetTchActCount(EnVCTeacher teacher)
        {
            // The result is the common-lesson total plus the LessonActCount of each row now
            // assigned to the teacher. For example, 4 from common lessons plus rows of 3 and 2
            // gives 9, and unsaved picks are counted.
            int count = 0;
            if (TchActCountAtCommonLsn.ContainsKey(teacher.AutoId))
                count = TchActCountAtCommonLsn[teacher.AutoId];
            foreach (var item in this.ViewValues)
            {
                if (item.TecherId == teacher.AutoId)
                    count += item.Value.LessonActCount;
            }
            return count;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public ValueText<bool> Save()
        {
            List<EnVCSquadLesson> modifyLsns = new List<EnVCSquadLesson>();
            foreach (var item in ViewValues)
            {
                // Only rows whose picked teacher differs are sent, as copies holding the id and the
                // new teacher; the lesson itself changes only when AppointLessonTeacher succeeds.
                if (item.Value.Teacher1Id == item.TecherId)
                    continue;
                modifyLsns.Add(new EnVCSquadLesson { AutoId = item.Value.AutoId, Teacher1Id = item.TecherId });
            }
            // Called even when no row changed, and its result is returned as is.
            return VCApp.BizLogic.LessonMng.AppointLessonTeacher(modifyLsns);
        }

    }
}
