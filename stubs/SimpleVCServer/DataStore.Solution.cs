// Stand-in for the product's server (it can't be had here): a solution's data renumbered for a
// copy, and checked and repaired by the clean-up.
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace SimpleVCServer
{
    public partial class DataStore
    {
        public static string NewKey() => Guid.NewGuid().ToString("N");

        /// <summary>
        /// 给复制来的数据分配新Id并归入方案solutionId，各引用随之改写
        /// </summary>
        public void Renumber(SolutionData d, long solutionId)
        {
            var map = new Dictionary<long, long> { { 0, 0 } };
            Func<long, long> renew = old => map[old] = NewId();
            Func<long, long> m = old => { long id; return map.TryGetValue(old, out id) ? id : 0; };
            foreach (var x in d.BaseData.GradeList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; }
            foreach (var x in d.BaseData.CourseList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; }
            foreach (var x in d.BaseData.TeacherList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; }
            foreach (var x in d.BaseData.ClassroomList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; }
            foreach (var x in d.BaseData.SquadList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; x.GradeId = m(x.GradeId); }
            foreach (var x in d.Lesson.GradeLessonList)
            {
                x.AutoId = renew(x.AutoId); x.SolutionId = solutionId;
                x.GradeId = m(x.GradeId); x.CourseId = m(x.CourseId);
            }
            foreach (var x in d.Lesson.SquadLessonList)
            {
                x.AutoId = renew(x.AutoId); x.SolutionId = solutionId;
                x.GradeLessonId = m(x.GradeLessonId); x.CourseId = m(x.CourseId);
                x.SquadIdList = new List<long>(x.EachSquadId()).ConvertAll(id => m(id));
                x.TeacherIdList = new List<long>(x.EachTeacherId()).ConvertAll(id => m(id));
                x.ClassroomIdList = new List<long>(x.EachClassroomId()).ConvertAll(id => m(id));
            }
            foreach (var x in d.Lesson.LessonActList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; x.SquadLessonId = m(x.SquadLessonId); }
            foreach (var x in d.Lesson.GradeFixedLessonList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; x.GradeLessonId = m(x.GradeLessonId); }
            foreach (var x in d.RuleGroup.RuleGroupList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; }
            foreach (var x in d.RuleGroup.RuleGroupMemberList)
            {
                x.AutoId = renew(x.AutoId); x.SolutionId = solutionId;
                x.RuleGroupId = m(x.RuleGroupId); x.MemberId = m(x.MemberId);
            }
            foreach (var x in d.RuleValue.EntityRuleList) { x.AutoId = renew(x.AutoId); x.SolutionId = solutionId; x.EntityId = m(x.EntityId); }
        }

        private static bool Exists(SolutionData d, string typeName, long id)
        {
            switch (typeName)
            {
                case nameof(EnVCGrade): return d.BaseData.GradeList.Exists(x => x.AutoId == id);
                case nameof(EnVCSquad): return d.BaseData.SquadList.Exists(x => x.AutoId == id);
                case nameof(EnVCTeacher): return d.BaseData.TeacherList.Exists(x => x.AutoId == id);
                case nameof(EnVCCourse): return d.BaseData.CourseList.Exists(x => x.AutoId == id);
                case nameof(EnVCClassroom): return d.BaseData.ClassroomList.Exists(x => x.AutoId == id);
                case nameof(EnVCGradeLesson): return d.Lesson.GradeLessonList.Exists(x => x.AutoId == id);
                case nameof(EnVCSquadLesson): return d.Lesson.SquadLessonList.Exists(x => x.AutoId == id);
                case nameof(EnVCRuleGroup): return d.RuleGroup.RuleGroupList.Exists(x => x.AutoId == id);
                default: return true;
            }
        }

        /// <summary>
        /// 只保留存在的Id
        /// </summary>
        private static List<long> Existing(IEnumerable<long> ids, string typeName, SolutionData d, ref bool changed)
        {
            var rt = new List<long>();
            foreach (long id in ids)
                if (Exists(d, typeName, id)) rt.Add(id);
                else changed = true;
            return rt;
        }

        /// <summary>
        /// 不再启用的时间（连堂含其下一节）上的课时活动成为未排
        /// </summary>
        public void UnplaceDisabledActs(EnVCSolution sln, SolutionData d, List<string> log)
        {
            var vs = new VcSolution(sln);
            foreach (EnVCLessonAct act in d.Lesson.LessonActList)
            {
                VcTime t = new VcTime(act.TimeValue);
                if (act.TimeValue == 0 || (vs.TimeIsEnabled(t) && (!act.IsDblLessonAct || vs.TimeIsEnabled(t.GetNext())))) continue;
                log.Add("课时活动 " + act.AutoId + " 的时间 " + t + " 未启用，已改为未排");
                act.TimeValue = 0;
                act.IsLocked = false;
            }
        }

        /// <summary>
        /// 检查方案数据的引用、课时活动与时间，修复并返回修复信息
        /// </summary>
        public IList<string> CleanUp(EnVCSolution sln, SolutionData d)
        {
            var log = new List<string>();
            foreach (EnVCSquad x in d.BaseData.SquadList)
                if (x.GradeId != 0 && !Exists(d, nameof(EnVCGrade), x.GradeId))
                {
                    log.Add("班级 " + x.Name + " 的年级不存在，已改为不属于年级");
                    RemoveSquadFromGrade(d, x);
                    x.GradeId = 0;
                }
            foreach (EnVCGradeLesson x in d.Lesson.GradeLessonList.FindAll(g => !Exists(d, nameof(EnVCGrade), g.GradeId) || !Exists(d, nameof(EnVCCourse), g.CourseId)))
            {
                log.Add("年级课务 " + x.AutoId + " 的年级或课程不存在，已删除");
                RemoveGradeLesson(d, x);
            }
            foreach (EnVCSquadLesson x in new List<EnVCSquadLesson>(d.Lesson.SquadLessonList))
            {
                bool changed = false;
                x.SquadIdList = Existing(x.EachSquadId(), nameof(EnVCSquad), d, ref changed);
                x.TeacherIdList = Existing(x.EachTeacherId(), nameof(EnVCTeacher), d, ref changed);
                x.ClassroomIdList = Existing(x.EachClassroomId(), nameof(EnVCClassroom), d, ref changed);
                if (changed) log.Add("课务 " + x.AutoId + " 的班级、教师或教室不存在，已去掉");
                if (!x.HasSquad || (x.CourseId != 0 && !Exists(d, nameof(EnVCCourse), x.CourseId))
                    || (x.GradeLessonId != 0 && !Exists(d, nameof(EnVCGradeLesson), x.GradeLessonId)))
                {
                    log.Add("课务 " + x.AutoId + " 没有班级，或其课程、年级课务不存在，已删除");
                    RemoveSquadLesson(d, x);
                }
            }
            if (d.Lesson.LessonActList.RemoveAll(a => !Exists(d, nameof(EnVCSquadLesson), a.SquadLessonId)) > 0)
                log.Add("已删除课务不存在的课时活动");
            foreach (EnVCSquadLesson x in d.Lesson.SquadLessonList)
            {
                List<EnVCLessonAct> acts = d.Lesson.LessonActList.FindAll(a => a.SquadLessonId == x.AutoId);
                if (acts.Count != x.LessonActCount - x.DblLessonActCount || acts.FindAll(a => a.IsDblLessonAct).Count != x.DblLessonActCount)
                {
                    log.Add("课务 " + x.AutoId + " 的课时活动与课时数不符，已重新生成");
                    SetActs(d, x);
                }
            }
            UnplaceDisabledActs(sln, d, log);
            var vs = new VcSolution(sln);
            if (d.Lesson.GradeFixedLessonList.RemoveAll(a => !Exists(d, nameof(EnVCGradeLesson), a.GradeLessonId) || !vs.TimeIsEnabled(a.TimeValue)) > 0)
                log.Add("已删除年级课务不存在或时间未启用的年级固定课");
            if (d.RuleGroup.RuleGroupMemberList.RemoveAll(x => !Exists(d, nameof(EnVCRuleGroup), x.RuleGroupId) || !Exists(d, x.MemberTypeName, x.MemberId)) > 0)
                log.Add("已删除规则组或成员不存在的规则组成员");
            if (d.RuleValue.EntityRuleList.RemoveAll(x => !Exists(d, x.EntityTypeName, x.EntityId)) > 0)
                log.Add("已删除实体不存在的时间规则");
            return log;
        }
    }
}
