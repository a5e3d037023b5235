/*
 * One checked row of class teacher assignments from an import. Displayed names sit in titled
 * columns, while the resolved ids and the validity flag are kept in untitled properties.
 */
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 导入的班级课程授课教师一行
    /// </summary>
    public class ViewGradeLesson_ImportExportAptTcher
    {
        /// <summary>
        /// Drives the check result column below.
        /// </summary>
        public bool IsEnabled { get; set; }

        [GridBindColumn(Title = "检查结果")]
        public string IsEnabledText
        {
            // Valid rows show an empty result; only invalid rows show the mark.
            get { return this.IsEnabled ? "" : "无效"; }
        }

        [GridBindColumn(Title = "操作")]
        public string Changing { get; set; }

        [GridBindColumn(Title = "年级")]
        public string GradeName { get; set; }

        [GridBindColumn(Title = "班级全称")]
        public string SquadName { get; set; }
        public long SquadId { get; set; }

        [GridBindColumn(Title = "课程")]
        public string CourseName { get; set; }
        public long CourseId { get; set; }

        [GridBindColumn(Title = "课节数")]
        public int LessonActCount { get; set; }

        [GridBindColumn(Title = "教师")]
        public string TeacherName { get; set; }
        public long TeacherId { get; set; }
    }
}
