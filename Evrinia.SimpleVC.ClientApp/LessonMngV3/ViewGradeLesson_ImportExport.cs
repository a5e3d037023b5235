/*
 * Holds one grade-lesson row for import or export, shown in a bound grid. Only the attributed
 * members become columns, so GradeId and CourseId stay hidden.
 */
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class ViewGradeLesson_ImportExport
    {
        public bool IsEnabled { get; set; }

        [GridBindColumn(Title = "顺序")]
        public int Order { get; set; }

        [GridBindColumn(Title = "检查结果")]
        public string IsEnabledText
        {
            get
            {
                // A valid row shows an empty cell and an invalid one shows 无效.
                return this.IsEnabled ? "" : "无效";
            }
        }

        [GridBindColumn(Title = "操作")]
        public string Changing { get; set; }

        [GridBindColumn(Title = "年级")]
        public string GradeName { get; set; }

        public long GradeId { get; set; }

        [GridBindColumn(Title = "课程")]
        public string CourseName { get; set; }
        public long CourseId { get; set; }

        [GridBindColumn(Title = "课节数")]
        public int LessonActCount { get; set; }

        public ViewGradeLesson_ImportExport Clone()
        {
            // A shallow copy, which gives an independent row here since every field is a value
            // type or a string.
            return this.MemberwiseClone() as ViewGradeLesson_ImportExport;
        }
    }
} 
