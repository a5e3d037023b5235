/*
 * Holds one grid row for assigning a teacher to a class lesson: the lesson itself, names of its
 * grade, class and course, a sort key, and the teacher's id and name. Properties marked with
 * GridBindColumnAttribute carry a column title, and course name columns are flagged read-only.
 */
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;
namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class ViewGradeLesson_AptTchr
    {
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
        public int LessonCount
        {
            get
            {
                // Has no setter and reads the lesson each time, so Value must be set before this
                // column is read.
                return Value.LessonActCount;
            }
        }

        /// <summary>
        /// Kept as a string, so rows order by string comparison of whatever key is stored here.
        /// </summary>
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
        /// Defaults to 0 until a teacher id is set; it sits apart from TecherName, so the two must
        /// be set together to stay matched.
        /// </summary>
        long mTecherId;
        /// <summary>
        /// 教师Id
        /// </summary>
        public long TecherId { get { return mTecherId; } set { mTecherId = value; } }

        #endregion

        #region 显示列

        string mTecherName;
        /// <summary>
        /// 教师名称
        /// </summary>
        [GridBindColumnAttribute(Title = "教师")]
        public string TecherName { get { return mTecherName; } set { mTecherName = value; } }

        #endregion
    }
}
