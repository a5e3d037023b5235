/*
 * Builds display rows from lesson entities by looking up course, class, teacher and classroom ids
 * through IDataProviderBaseData and keeping only names. Ids that resolve to nothing are dropped
 * silently, so a row never fails on missing base data but may show fewer names or none.
 * ViewSquadLesson also produces a multi-line tooltip text. ViewGradeLesson does the same kind of
 * lookup for a grade lesson's grade and course.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 班级课务显示行：把课务中的编号解析为名称（多个班级、教师、场地以逗号连接）。
    /// 属性名与 ViewSquadLessonAct 一致，供 ExClone.CopyProperty 复制。
    /// </summary>
    public class ViewSquadLesson
    {
        public ViewSquadLesson(IDataProviderBaseData baseDataCnt, EnVCSquadLesson value)
        {
            Value = value;
            // When the course is not found, the three course fields stay null.
            EnVCCourse course = baseDataCnt.TryGetCourse(value.CourseId);
            if (course != null)
            {
                CourseName = course.Name;
                CourseShortName = course.ShortName;
                CourseSequence = course.Sequence;
            }
            // Resolved once and used for both the full and the short squad names.
            List<EnVCSquad> squads = Resolve(value.EachSquadId(), baseDataCnt.TryGetSquad);
            SquadNames = ExString.Combination(",", squads, x => x.Name);
            SquadShortNames = ExString.Combination(",", squads, x => x.ShortName);
            TeacherNames = ExString.Combination(",", Resolve(value.EachTeacherId(), baseDataCnt.TryGetTeacher), x => x.Name);
            ClassroomNames = ExString.Combination(",", Resolve(value.EachClassroomId(), baseDataCnt.TryGetClassroom), x => x.Name);
            Remark = value.Remark;
        }

        /// <summary>
        /// 按编号取实体，找不到的略过
        /// </summary>
        static List<T> Resolve<T>(IEnumerable<long> ids, Func<long, T> tryGet) where T : class
        {
            List<T> list = new List<T>();
            foreach (long id in ids)
            {
                // Ids whose lookup returns null are skipped, so an empty or fully unknown id list
                // yields an empty list.
                T item = tryGet(id);
                if (item != null) list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 值
        /// </summary>
        public EnVCSquadLesson Value { get; private set; }

        public string CourseName { get; set; }
        public string CourseShortName { get; set; }
        public string CourseSequence { get; set; }
        public string SquadNames { get; set; }
        public string SquadShortNames { get; set; }
        public string TeacherNames { get; set; }
        public string ClassroomNames { get; set; }
        public string Remark { get; set; }

        /// <summary>
        /// 提示文本：课程、班级，以及有时的教师、场地，各占一行
        /// </summary>
        public override string ToString()
        {
            // Null names concatenate as empty strings. The course and squad lines are always
            // present, giving "course\r\nsquads"; teacher and classroom lines are appended only
            // when non-empty.
            string text = CourseName + "\r\n" + SquadNames;
            if (!string.IsNullOrEmpty(TeacherNames)) text += "\r\n" + TeacherNames;
            if (!string.IsNullOrEmpty(ClassroomNames)) text += "\r\n" + ClassroomNames;
            return text;
        }
    }

    /// <summary>
    /// 年级课务显示行
    /// </summary>
    public class ViewGradeLesson
    {
        public ViewGradeLesson(IDataProviderBaseData baseDataCnt, EnVCGradeLesson value)
        {
            EnVCGrade grade = baseDataCnt.TryGetGrade(value.GradeId);
            // GradeName is null when the grade id is unknown; missing course data leaves the
            // course fields null.
            GradeName = grade == null ? null : grade.Name;
            EnVCCourse course = baseDataCnt.TryGetCourse(value.CourseId);
            if (course != null)
            {
                CourseName = course.Name;
                CourseShortName = course.ShortName;
                CourseSequence = course.Sequence;
            }
        }

        public string GradeName { get; set; }
        public string CourseName { get; set; }
        public string CourseShortName { get; set; }
        public string CourseSequence { get; set; }
    }
}
