/*
 * Serializable holders for one solution's data, grouped as base data, lessons, rule groups and
 * rule values. They carry no logic and are what the provider classes wrap. Every list property
 * starts as an empty list, so a fresh container can be read without null checks.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 一个方案的基本数据
    /// </summary>
    [Serializable]
    public class DataContainerBaseData
    {
        public List<EnVCGrade> GradeList { get; set; } = new List<EnVCGrade>();
        public List<EnVCSquad> SquadList { get; set; } = new List<EnVCSquad>();
        public List<EnVCTeacher> TeacherList { get; set; } = new List<EnVCTeacher>();
        public List<EnVCCourse> CourseList { get; set; } = new List<EnVCCourse>();
        public List<EnVCClassroom> ClassroomList { get; set; } = new List<EnVCClassroom>();
    }

    /// <summary>
    /// 一个方案的课务数据
    /// </summary>
    [Serializable]
    public class DataContainerLesson
    {
        /// <summary>
        /// Leaves every list empty.
        /// </summary>
        public DataContainerLesson()
        {
        }

        /// <summary>
        /// Property initializers run first; then each list is replaced by a new list copied from
        /// the reader.
        /// </summary>
        public DataContainerLesson(ISlnDataReader reader)
        {
            GradeLessonList = new List<EnVCGradeLesson>(reader.ListGradeLesson());
            SquadLessonList = new List<EnVCSquadLesson>(reader.ListSquadLesson());
            LessonActList = new List<EnVCLessonAct>(reader.ListLessonAct());
            GradeFixedLessonList = new List<EnVCGradeFixedLsnAct>(reader.ListGradeFixedLesson());
        }

        public List<EnVCGradeLesson> GradeLessonList { get; set; } = new List<EnVCGradeLesson>();
        public List<EnVCSquadLesson> SquadLessonList { get; set; } = new List<EnVCSquadLesson>();
        public List<EnVCLessonAct> LessonActList { get; set; } = new List<EnVCLessonAct>();
        public List<EnVCGradeFixedLsnAct> GradeFixedLessonList { get; set; } = new List<EnVCGradeFixedLsnAct>();
    }

    /// <summary>
    /// 一个方案的规则组及其成员
    /// </summary>
    [Serializable]
    public class DataContainerRuleGroup
    {
        public List<EnVCRuleGroup> RuleGroupList { get; set; } = new List<EnVCRuleGroup>();
        public List<EnVCRuleGroupMember> RuleGroupMemberList { get; set; } = new List<EnVCRuleGroupMember>();
    }

    /// <summary>
    /// 一个方案的规则值：连堂开始时间、实体规则、两种课务的规则
    /// </summary>
    [Serializable]
    public class DataContainerRuleValue
    {
        /// <summary>
        /// Copied out by DataProviderRuleValueImpl.GetDoubleLessonStartTime.
        /// </summary>
        public List<VcTime> DoubleLessonStartTimeList { get; set; } = new List<VcTime>();
        public List<EnVCEntityRuleItem> EntityRuleList { get; set; } = new List<EnVCEntityRuleItem>();
        /// <summary>
        /// GetLessonKindRule copies this list for LessonKind.Normal and the SelfStudy list for
        /// every other kind.
        /// </summary>
        public List<VcTimeValue<AbsRule>> LessonRuleList_Normal { get; set; } = new List<VcTimeValue<AbsRule>>();
        public List<VcTimeValue<AbsRule>> LessonRuleList_SelfStudy { get; set; } = new List<VcTimeValue<AbsRule>>();
    }
}
