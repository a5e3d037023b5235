/*
 * Grid rows for a teacher's lesson counts, plus a serializable summary of one solution's lesson
 * acts.
 */
using System;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 一个教师一行，正课与辅导课的课节数（SquadSequence存教师的次序）
    /// </summary>
    public class VcTchLsnCountItem
    {
        [GridBindColumn(Title = "教师")]
        public string TeacherName { get; set; }
        [GridBindColumn(Title = "主授课程")]
        public string TeacherMainCourse { get; set; }
        /// <summary>
        /// Despite the name, this holds the teacher's sequence, stored as text.
        /// </summary>
        [GridBindColumn(Title = "次序")]
        public string SquadSequence { get; set; }
        [GridBindColumn(Title = "正课课节")]
        public int NormalLessonCount { get; set; }
        [GridBindColumn(Title = "辅导课课节")]
        public int SelfStudyLessonCount { get; set; }
    }

    /// <summary>
    /// 方案摘要
    /// </summary>
    [Serializable]
    public class VcSolutionSummary
    {
        /// <summary>
        /// Only ids, the name and counts are kept, so the summary is small to send.
        /// </summary>
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public int LessonActCount { get; set; }
        /// <summary>
        /// 已排的课时活动数
        /// </summary>
        public int ScheduledActCount { get; set; }
    }
}
