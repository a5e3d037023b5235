/*
 * Read-side interfaces over the per-solution data containers, with their implementations.
 * DataProviderBaseDataImpl indexes each base-data list by AutoId once in its constructor for the
 * TryGet* lookups, while Each* and List* still walk the container's lists.
 * DataProviderRuleGroupImpl filters members by group id on each call. DataProviderRuleValueImpl
 * returns copies of the rule lists and builds entity time rules by matching the entity's runtime
 * type name and AutoId.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 基本数据的查询。TryGet*找不到时为null；Each*遍历容器，List*返回副本
    /// </summary>
    public interface IDataProviderBaseData
    {
        IEnumerable<EnVCGrade> EachGrade();
        IEnumerable<EnVCSquad> EachSquad();
        IEnumerable<EnVCTeacher> EachTeacher();
        IEnumerable<EnVCCourse> EachCourse();
        IEnumerable<EnVCClassroom> EachClassroom();
        IList<EnVCGrade> ListGrade();
        IList<EnVCSquad> ListSquad();
        IList<EnVCTeacher> ListTeacher();
        IList<EnVCCourse> ListCourse();
        IList<EnVCClassroom> ListClassroom();
        EnVCGrade TryGetGrade(long id);
        EnVCSquad TryGetSquad(long id);
        EnVCTeacher TryGetTeacher(long id);
        EnVCCourse TryGetCourse(long id);
        EnVCClassroom TryGetClassroom(long id);
    }

    /// <summary>
    /// 课务数据的查询（DataProviderLessonImpl）
    /// </summary>
    public interface IDataProviderLesson
    {
        void ReLoad();
        IList<EnVCGradeFixedLsnAct> GetGradeFixedLessonActs(EnVCGrade grade);
        EnVCGradeLesson TryGetGradeLesson(long id);
        EnVCSquadLesson TryGetSquadLesson(long id);
        EnVCLessonAct TryGetLessonAct(long id);
        IEnumerable<EnVCGradeLesson> EachGradeLesson();
        IEnumerable<EnVCSquadLesson> EachSquadLesson();
        IEnumerable<EnVCLessonAct> EachSquadLessonAct();
        IList<EnVCGradeLesson> ListGradeLesson();
        IList<EnVCSquadLesson> ListSquadLesson();
        IList<EnVCLessonAct> ListSquadLessonAct();
        IList<EnVCSquadLesson> ListCommonLsn();
        IEnumerable<EnVCSquadLesson> EachCommonLsn();
        IList<EnVCSquadLesson> ListNotCommonLsn();
        IEnumerable<EnVCSquadLesson> EachNotCommonLsn();
    }

    public interface IDataProviderRuleGroup
    {
        IEnumerable<EnVCRuleGroup> EachRuleGroup();
        IEnumerable<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group);
    }

    public interface IDataProviderRuleValue
    {
        IList<VcTime> GetDoubleLessonStartTime();
        IList<VcTimeValue<AbsRule>> GetLessonKindRule(LessonKind lessonKind);
        /// <summary>
        /// 按实体的类型名与AutoId查找其时间规则
        /// </summary>
        IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity);
    }

    /// <summary>
    /// 按AutoId索引DataContainerBaseData
    /// </summary>
    public class DataProviderBaseDataImpl : IDataProviderBaseData
    {
        /// <summary>
        /// The container stays the source for Each* and List*; the dictionaries below only serve
        /// TryGet*.
        /// </summary>
        private readonly DataContainerBaseData DataContainer;
        private readonly IDictionary<long, EnVCGrade> GradeDict = new Dictionary<long, EnVCGrade>();
        private readonly IDictionary<long, EnVCSquad> SquadDict = new Dictionary<long, EnVCSquad>();
        private readonly IDictionary<long, EnVCTeacher> TeacherDict = new Dictionary<long, EnVCTeacher>();
        private readonly IDictionary<long, EnVCCourse> CourseDict = new Dictionary<long, EnVCCourse>();
        private readonly IDictionary<long, EnVCClassroom> ClassroomDict = new Dictionary<long, EnVCClassroom>();

        public DataProviderBaseDataImpl(DataContainerBaseData dataContainer)
        {
            DataContainer = dataContainer;
            // Dictionary.Add throws ArgumentException on a duplicate AutoId, so each list needs
            // unique ids. The dictionaries are a snapshot: entities added to the lists later are
            // enumerated, but TryGet* does not find them.
            foreach (var item in dataContainer.GradeList) GradeDict.Add(item.AutoId, item);
            foreach (var item in dataContainer.SquadList) SquadDict.Add(item.AutoId, item);
            foreach (var item in dataContainer.TeacherList) TeacherDict.Add(item.AutoId, item);
            foreach (var item in dataContainer.CourseList) CourseDict.Add(item.AutoId, item);
            foreach (var item in dataContainer.ClassroomList) ClassroomDict.Add(item.AutoId, item);
        }

        /// <summary>
        /// A missing id leaves the out value at its default, null, which the class constraint
        /// allows.
        /// </summary>
        private static T TryGet<T>(IDictionary<long, T> dict, long id) where T : class
        {
            T rt;
            dict.TryGetValue(id, out rt);
            return rt;
        }

        /// <summary>
        /// These iterate the container's live lists; changing a list while it is being enumerated
        /// throws InvalidOperationException.
        /// </summary>
        public IEnumerable<EnVCGrade> EachGrade() { foreach (var item in DataContainer.GradeList) yield return item; }
        public IEnumerable<EnVCSquad> EachSquad() { foreach (var item in DataContainer.SquadList) yield return item; }
        public IEnumerable<EnVCTeacher> EachTeacher() { foreach (var item in DataContainer.TeacherList) yield return item; }
        public IEnumerable<EnVCCourse> EachCourse() { foreach (var item in DataContainer.CourseList) yield return item; }
        public IEnumerable<EnVCClassroom> EachClassroom() { foreach (var item in DataContainer.ClassroomList) yield return item; }
        /// <summary>
        /// New list objects holding the same entity references. Adding or removing items does not
        /// touch the container, but editing an entity does.
        /// </summary>
        public IList<EnVCGrade> ListGrade() => new List<EnVCGrade>(DataContainer.GradeList);
        public IList<EnVCSquad> ListSquad() => new List<EnVCSquad>(DataContainer.SquadList);
        public IList<EnVCTeacher> ListTeacher() => new List<EnVCTeacher>(DataContainer.TeacherList);
        public IList<EnVCCourse> ListCourse() => new List<EnVCCourse>(DataContainer.CourseList);
        public IList<EnVCClassroom> ListClassroom() => new List<EnVCClassroom>(DataContainer.ClassroomList);
        public EnVCGrade TryGetGrade(long id) => TryGet(GradeDict, id);
        public EnVCSquad TryGetSquad(long id) => TryGet(SquadDict, id);
        public EnVCTeacher TryGetTeacher(long id) => TryGet(TeacherDict, id);
        public EnVCCourse TryGetCourse(long id) => TryGet(CourseDict, id);
        public EnVCClassroom TryGetClassroom(long id) => TryGet(ClassroomDict, id);
    }

    public class DataProviderRuleGroupImpl : IDataProviderRuleGroup
    {
        private readonly DataContainerRuleGroup DataContainer;

        public DataProviderRuleGroupImpl(DataContainerRuleGroup dataContainer)
        {
            DataContainer = dataContainer;
        }

        public IEnumerable<EnVCRuleGroup> EachRuleGroup()
        {
            foreach (var item in DataContainer.RuleGroupList) yield return item;
        }

        public IEnumerable<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group)
        {
            // Scans all members for the group's AutoId; a group with no members yields nothing.
            return DataContainer.RuleGroupMemberList.Where(x => x.RuleGroupId == group.AutoId);
        }
    }

    public class DataProviderRuleValueImpl : IDataProviderRuleValue
    {
        private readonly DataContainerRuleValue DataContainer;

        public DataProviderRuleValueImpl(DataContainerRuleValue dataContainer)
        {
            DataContainer = dataContainer;
        }

        /// <summary>
        /// Returns a copy, so callers may change the returned list without affecting the container.
        /// </summary>
        public IList<VcTime> GetDoubleLessonStartTime() => new List<VcTime>(DataContainer.DoubleLessonStartTimeList);

        public IList<VcTimeValue<AbsRule>> GetLessonKindRule(LessonKind lessonKind)
        {
            return new List<VcTimeValue<AbsRule>>(lessonKind == LessonKind.Normal ? DataContainer.LessonRuleList_Normal : DataContainer.LessonRuleList_SelfStudy);
        }

        public IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity)
        {
            // Type.Name has no namespace, so matching uses the short class name. An EnVCTeacher
            // with AutoId 7 matches items whose EntityTypeName is "EnVCTeacher" and EntityId is 7;
            // items of other kinds are ignored.
            string typeName = entity.GetType().Name;
            var rt = new List<VcTimeValue<AbsRule>>();
            foreach (var item in DataContainer.EntityRuleList)
                if (item.Kind == EntityRuleItemKind.TimeRule && item.EntityTypeName == typeName && item.EntityId == entity.AutoId)
                    rt.Add(new VcTimeValue<AbsRule> { Time = new VcTime(item.TimeValue), Value = item.Rule });
            // A fresh list on each call; empty when nothing matches.
            return rt;
        }
    }
}
