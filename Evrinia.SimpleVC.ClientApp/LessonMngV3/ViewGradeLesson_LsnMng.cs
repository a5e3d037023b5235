/*
 * Holds one row of a grade's course lesson plan for a grid bound through GridBindColumn
 * attributes. It pairs the lesson count and double-lesson count with the stored value they started
 * from. Grade and Course supply the read-only name and order columns. IsChanged compares the
 * current counts with OldValue.
 */
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class ViewGradeLesson_LsnMng
    {
        private EnVCGradeLesson _OldValue;
        public EnVCGradeLesson OldValue
        {
            get { return _OldValue; }
            set { _OldValue = value; }
        }
        private EnVCGrade _Grade;
        public EnVCGrade Grade
        {
            get { return _Grade; }
            set { _Grade = value; }
        }
        private EnVCCourse _Course;
        public EnVCCourse Course
        {
            get { return _Course; }
            set { _Course = value; }
        }

        /// <summary>
        /// The name, short-name and order columns read Grade and Course with no null check, so both
        /// must be set before the row is bound.
        /// </summary>
        [GridBindColumn(Title = "年级")]
        public string GradeName { get { return Grade.Name; } }

        [GridBindColumn(Title = "课程名称")]
        public string CourseName { get { return Course.Name; } }

        [GridBindColumn(Title = "课程简称")]
        public string CourseShortName { get { return Course.ShortName; } }

        [GridBindColumn(Title = "课程次序")]
        public string CourseSequence
        {
            get
            {
                return Course.Sequence;
            }
        }

        private int _LessonActCount;
        [GridBindColumn(Title = "课节数")]
        public int LessonActCount
        {
            get { return _LessonActCount; }
            set 
            { 
                _LessonActCount = value;
            }
        }
        private int _DblLessonActCount;
        [GridBindColumn(Title= "连堂次数")]
        public int DblLessonActCount
        {
            get { return _DblLessonActCount; }
            set 
            {
                _DblLessonActCount = value;
            }
        }

        /// <summary>
        /// Shown in its own column. Nothing in this class sets or reads it.
        /// </summary>
        private string _ErrInfo;
        
        [GridBindColumn(Title = "错误信息")]
        public string ErrInfo
        {
            get { return _ErrInfo; }
            set { _ErrInfo = value; }
        }

        /// <summary>
        /// With no OldValue the row is new and counts as changed only when its lesson count is
        /// positive: 0 lessons means unchanged, and 3 lessons means changed. With an OldValue, any
        /// difference in either count marks a change. For example, lessons 4 to 5, or double
        /// lessons 1 to 0, both report true.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (null == OldValue)
                    return LessonActCount > 0;

                return OldValue.LessonActCount != LessonActCount ||
                    OldValue.DblLessonActCount != DblLessonActCount;
            }
        }
    }
}
