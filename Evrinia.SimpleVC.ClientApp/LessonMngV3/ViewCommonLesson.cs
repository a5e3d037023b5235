/*
 * One grid row for a special lesson. The text columns are copied from a ViewSquadLesson built for
 * the same lesson, the kind becomes its description, and the lesson counts are read live from
 * Value.
 */
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 特殊课务列表的一行，名称取自ViewSquadLesson
    /// </summary>
    public class ViewCommonLesson
    {
        public ViewCommonLesson(IDataProviderBaseData baseData, EnVCSquadLesson value)
        {
            Value = value;
            ExClone.CopyProperty(new ViewSquadLesson(baseData, value), this);
            // Assigned after the copy, so this is the kind text the row shows.
            LessonKindTxt = value.LessonKind.GetDescription();
        }

        /// <summary>
        /// Kept so that edit and delete work on the entity itself; the private setter means a row
        /// never changes which lesson it wraps.
        /// </summary>
        public EnVCSquadLesson Value { get; private set; }

        [GridBindColumn(Title = "课务类型")]
        public string LessonKindTxt { get; set; }

        [GridBindColumn(Title = "课程名称")]
        public string CourseName { get; set; }

        [GridBindColumn(Title = "课程简称")]
        public string CourseShortName { get; set; }

        [GridBindColumn(Title = "班级名称")]
        public string SquadNames { get; set; }

        [GridBindColumn(Title = "班级简称")]
        public string SquadShortNames { get; set; }

        [GridBindColumn(Title = "教师")]
        public string TeacherNames { get; set; }

        [GridBindColumn(Title = "场地")]
        public string ClassroomNames { get; set; }

        /// <summary>
        /// Computed from Value on each read, unlike the copied text columns.
        /// </summary>
        [GridBindColumn(Title = "课节数")]
        public int LessonActCount { get { return Value.LessonActCount; } }

        [GridBindColumn(Title = "连堂次数")]
        public int DblLessonActCount { get { return Value.DblLessonActCount; } }

        [GridBindColumn(Title = "备注")]
        public string Remark { get; set; }
    }
}
