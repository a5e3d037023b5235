// Stand-in for the product's server (it can't be had here): how lessons, their acts and the
// references to an entity follow the changes made to a solution's data.
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace SimpleVCServer
{
    public partial class DataStore
    {
        /// <summary>
        /// 重新生成班级课务的课时活动（均未排）：N节中D个连堂时，D个连堂活动与N-2D个单节活动
        /// </summary>
        public void SetActs(SolutionData d, EnVCSquadLesson lsn)
        {
            d.Lesson.LessonActList.RemoveAll(x => x.SquadLessonId == lsn.AutoId);
            for (int k = 0; k < lsn.LessonActCount - lsn.DblLessonActCount; k++)
                d.Lesson.LessonActList.Add(new EnVCLessonAct
                {
                    AutoId = NewId(),
                    SolutionId = lsn.SolutionId,
                    SquadLessonId = lsn.AutoId,
                    IsDblLessonAct = k < lsn.DblLessonActCount
                });
        }

        /// <summary>
        /// 删除实体的时间规则及其规则组成员身份
        /// </summary>
        public void RemoveRuleRefs(SolutionData d, string typeName, long id)
        {
            d.RuleValue.EntityRuleList.RemoveAll(x => x.EntityTypeName == typeName && x.EntityId == id);
            d.RuleGroup.RuleGroupMemberList.RemoveAll(x => x.MemberTypeName == typeName && x.MemberId == id);
        }

        public void RemoveSquadLesson(SolutionData d, EnVCSquadLesson lsn)
        {
            d.Lesson.LessonActList.RemoveAll(x => x.SquadLessonId == lsn.AutoId);
            d.Lesson.SquadLessonList.RemoveAll(x => x.AutoId == lsn.AutoId);
            RemoveRuleRefs(d, nameof(EnVCSquadLesson), lsn.AutoId);
        }

        /// <summary>
        /// 连同其班级课务与年级固定课
        /// </summary>
        public void RemoveGradeLesson(SolutionData d, EnVCGradeLesson gl)
        {
            foreach (EnVCSquadLesson lsn in d.Lesson.SquadLessonList.FindAll(x => x.GradeLessonId == gl.AutoId))
                RemoveSquadLesson(d, lsn);
            d.Lesson.GradeFixedLessonList.RemoveAll(x => x.GradeLessonId == gl.AutoId);
            d.Lesson.GradeLessonList.RemoveAll(x => x.AutoId == gl.AutoId);
            RemoveRuleRefs(d, nameof(EnVCGradeLesson), gl.AutoId);
        }

        /// <summary>
        /// 年级课务在其年级各班级的课务：没有的新建，课时数不同的改正，两者都重新生成课时活动
        /// </summary>
        public void SyncSquadLessons(SolutionData d, EnVCGradeLesson gl)
        {
            foreach (EnVCSquad squad in d.BaseData.SquadList.FindAll(x => x.GradeId == gl.GradeId))
            {
                EnVCSquadLesson lsn = d.Lesson.SquadLessonList.Find(x => x.GradeLessonId == gl.AutoId && x.Squad1Id == squad.AutoId);
                if (lsn == null)
                {
                    lsn = new EnVCSquadLesson { AutoId = NewId(), SolutionId = gl.SolutionId, GradeLessonId = gl.AutoId, Squad1Id = squad.AutoId };
                    d.Lesson.SquadLessonList.Add(lsn);
                }
                else if (lsn.LessonActCount == gl.LessonActCount && lsn.DblLessonActCount == gl.DblLessonActCount)
                    continue;
                lsn.CourseId = gl.CourseId;
                lsn.LessonActCount = gl.LessonActCount;
                lsn.DblLessonActCount = gl.DblLessonActCount;
                SetActs(d, lsn);
            }
        }

        /// <summary>
        /// 班级加入年级后得到年级的各课务
        /// </summary>
        public void AddSquadToGrade(SolutionData d, EnVCSquad squad)
        {
            foreach (EnVCGradeLesson gl in d.Lesson.GradeLessonList.FindAll(x => x.GradeId == squad.GradeId))
                SyncSquadLessons(d, gl);
        }

        /// <summary>
        /// 班级离开年级时删除由年级课务生成的课务
        /// </summary>
        public void RemoveSquadFromGrade(SolutionData d, EnVCSquad squad)
        {
            foreach (EnVCSquadLesson lsn in d.Lesson.SquadLessonList.FindAll(x => x.GradeLessonId != 0 && x.Squad1Id == squad.AutoId))
                RemoveSquadLesson(d, lsn);
        }

        /// <summary>
        /// 特殊课务中用到此班级时拒绝
        /// </summary>
        public void RefuseSquadInCommonLesson(SolutionData d, EnVCSquad squad)
        {
            foreach (EnVCSquadLesson lsn in d.Lesson.SquadLessonList)
                if (lsn.GradeLessonId == 0 && new List<long>(lsn.EachSquadId()).Contains(squad.AutoId))
                    throw new RefuseException("班级 " + squad.Name + " 已被特殊课务使用，不能删除");
        }
    }
}
