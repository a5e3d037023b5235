// Stand-in for the product's server (it can't be had here): grade lessons and the squad lessons
// they generate, fixed lessons, special (common) lessons, appointments and lesson acts.
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace SimpleVCServer
{
    public class LessonMngSvr : SvrObject, ILessonMng_Svr
    {
        public LessonMngSvr(ServerData sd) : base(sd) { }

        private static void CheckCount(int count, int dblCount)
        {
            if (count < 0 || count > 30 || dblCount < 0 || dblCount * 2 > count)
                throw new RefuseException("课时数错误: " + count + "(" + dblCount + ")");
        }

        private static void CheckIds<T>(IEnumerable<long> ids, List<T> list, string kind) where T : ISlnEntity
        {
            foreach (long id in ids)
                if (!list.Exists(x => x.AutoId == id)) throw new RefuseException(kind + "不存在");
        }

        private static EnVCSquadLesson StoredLesson(SolutionData d, long id)
        {
            EnVCSquadLesson lsn = d.Lesson.SquadLessonList.Find(x => x.AutoId == id);
            if (lsn == null) throw new RefuseException("课务不存在");
            return lsn;
        }

        public IList<EnVCGradeLesson> QueryGradeLesson(WhereList where) => Sd.Read(s => s.All(d => d.Lesson.GradeLessonList).FindAll(x => where == null || where.IsMatch(x)));
        public IList<EnVCSquadLesson> QuerySquadLesson(WhereList where) => Sd.Read(s => s.All(d => d.Lesson.SquadLessonList).FindAll(x => where == null || where.IsMatch(x)));
        public IList<EnVCLessonAct> QueryLessonAct(WhereList where) => Sd.Read(s => s.All(d => d.Lesson.LessonActList).FindAll(x => where == null || where.IsMatch(x)));
        public IList<EnVCGradeFixedLsnAct> QueryGradeFixedLesson(WhereList where) => Sd.Read(s => s.All(d => d.Lesson.GradeFixedLessonList).FindAll(x => where == null || where.IsMatch(x)));
        public EnVCGradeLesson GetGradeLesson(long gradeLessonId) => Sd.Read(s => s.All(d => d.Lesson.GradeLessonList).Find(x => x.AutoId == gradeLessonId));
        public EnVCSquadLesson GetSquadLesson(long squadLessonId) => Sd.Read(s => s.All(d => d.Lesson.SquadLessonList).Find(x => x.AutoId == squadLessonId));

        /// <summary>
        /// 按(年级, 课程)设置年级课务，课时数为0的删除；其年级各班级的课务随之重新生成
        /// </summary>
        public ValueText<IList<EnVCGradeLesson>> SetGradeLesson(EnVCSolution solution, IList<EnVCGradeLesson> values) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(solution.AutoId);
            foreach (EnVCGradeLesson v in values)
            {
                CheckCount(v.LessonActCount, v.DblLessonActCount);
                CheckIds(new[] { v.GradeId }, d.BaseData.GradeList, "年级");
                CheckIds(new[] { v.CourseId }, d.BaseData.CourseList, "课程");
            }
            IList<EnVCGradeLesson> rt = new List<EnVCGradeLesson>();
            foreach (EnVCGradeLesson v in values)
            {
                EnVCGradeLesson gl = d.Lesson.GradeLessonList.Find(x => x.GradeId == v.GradeId && x.CourseId == v.CourseId);
                if (v.LessonActCount == 0)
                {
                    if (gl != null) s.RemoveGradeLesson(d, gl);
                    continue;
                }
                if (gl == null)
                {
                    gl = new EnVCGradeLesson { AutoId = s.NewId(), SolutionId = solution.AutoId, GradeId = v.GradeId, CourseId = v.CourseId };
                    d.Lesson.GradeLessonList.Add(gl);
                }
                gl.LessonActCount = v.LessonActCount;
                gl.DblLessonActCount = v.DblLessonActCount;
                s.SyncSquadLessons(d, gl);
                rt.Add(gl);
            }
            return new ValueText<IList<EnVCGradeLesson>>(rt);
        });

        /// <summary>
        /// 只改Teacher1Id
        /// </summary>
        public ValueText<bool> AppointLessonTeacher(EnVCSolution solution, IList<EnVCSquadLesson> values) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(solution.AutoId);
            foreach (EnVCSquadLesson v in values)
            {
                StoredLesson(d, v.AutoId);
                if (v.Teacher1Id != 0) CheckIds(new[] { v.Teacher1Id }, d.BaseData.TeacherList, "教师");
            }
            foreach (EnVCSquadLesson v in values) StoredLesson(d, v.AutoId).Teacher1Id = v.Teacher1Id;
        });

        /// <summary>
        /// 只改Classroom1Id
        /// </summary>
        public ValueText<bool> AppointLessonClassroom(EnVCSolution solution, IList<EnVCSquadLesson> values) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(solution.AutoId);
            foreach (EnVCSquadLesson v in values)
            {
                StoredLesson(d, v.AutoId);
                if (v.Classroom1Id != 0) CheckIds(new[] { v.Classroom1Id }, d.BaseData.ClassroomList, "教室");
            }
            foreach (EnVCSquadLesson v in values) StoredLesson(d, v.AutoId).Classroom1Id = v.Classroom1Id;
        });

        public IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade) => Sd.Read(s =>
        {
            SolutionData d = s.DataOf(grade.SolutionId);
            return d.Lesson.GradeFixedLessonList.FindAll(x => d.Lesson.GradeLessonList.Exists(g => g.AutoId == x.GradeLessonId && g.GradeId == grade.AutoId));
        });

        /// <summary>
        /// 替换年级的固定课，只保存有时间的；Id重新分配
        /// </summary>
        public ValueText<bool> SetGradeFixedLesson(EnVCGrade grade, IList<EnVCGradeFixedLsnAct> values) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(grade.SolutionId);
            List<EnVCGradeLesson> lessons = d.Lesson.GradeLessonList.FindAll(x => x.GradeId == grade.AutoId);
            foreach (EnVCGradeFixedLsnAct v in values)
                if (!lessons.Exists(x => x.AutoId == v.GradeLessonId)) throw new RefuseException("年级课务不存在");
            d.Lesson.GradeFixedLessonList.RemoveAll(x => lessons.Exists(g => g.AutoId == x.GradeLessonId));
            foreach (EnVCGradeFixedLsnAct v in values)
                if (v.TimeValue != 0)
                    d.Lesson.GradeFixedLessonList.Add(new EnVCGradeFixedLsnAct
                    {
                        AutoId = s.NewId(),
                        SolutionId = grade.SolutionId,
                        GradeLessonId = v.GradeLessonId,
                        TimeValue = v.TimeValue,
                        IsDblLessonAct = v.IsDblLessonAct
                    });
        });

        private static void CheckCommonLesson(SolutionData d, EnVCSquadLesson value)
        {
            if (!value.HasSquad) throw new RefuseException("课务必须指定班级");
            if (value.LessonKind == LessonKind.Normal && value.CourseId == 0) throw new RefuseException("正课必须指定课程");
            if (value.LessonActCount <= 0) throw new RefuseException("课时数错误: " + value.LessonActCount);
            CheckCount(value.LessonActCount, value.DblLessonActCount);
            if (value.CourseId != 0) CheckIds(new[] { value.CourseId }, d.BaseData.CourseList, "课程");
            CheckIds(value.EachSquadId(), d.BaseData.SquadList, "班级");
            CheckIds(value.EachTeacherId(), d.BaseData.TeacherList, "教师");
            CheckIds(value.EachClassroomId(), d.BaseData.ClassroomList, "教室");
        }

        private static EnVCSquadLesson StoredCommonLesson(SolutionData d, long id)
        {
            EnVCSquadLesson lsn = StoredLesson(d, id);
            if (lsn.GradeLessonId != 0) throw new RefuseException("不是特殊课务");
            return lsn;
        }

        public ValueText<EnVCSquadLesson> AddCommonLesson(EnVCSquadLesson value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            CheckCommonLesson(d, value);
            EnVCSquadLesson lsn = DataStore.Copy(value);
            lsn.AutoId = s.NewId();
            lsn.GradeLessonId = 0;
            d.Lesson.SquadLessonList.Add(lsn);
            s.SetActs(d, lsn);
            return new ValueText<EnVCSquadLesson>(lsn);
        });

        /// <summary>
        /// 课时数或连堂数变了才重新生成课时活动
        /// </summary>
        public ValueText<bool> ModifyCommonLesson(EnVCSquadLesson value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            EnVCSquadLesson old = StoredCommonLesson(d, value.AutoId);
            CheckCommonLesson(d, value);
            EnVCSquadLesson lsn = DataStore.Copy(value);
            lsn.GradeLessonId = 0;
            d.Lesson.SquadLessonList[d.Lesson.SquadLessonList.IndexOf(old)] = lsn;
            if (old.LessonActCount != lsn.LessonActCount || old.DblLessonActCount != lsn.DblLessonActCount)
                s.SetActs(d, lsn);
        });

        public ValueText<bool> DeleteCommonLesson(EnVCSquadLesson value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            s.RemoveSquadLesson(d, StoredCommonLesson(d, value.AutoId));
        });

        /// <summary>
        /// 特殊课务的课时活动的时间与锁定
        /// </summary>
        public ValueText<bool> TimeAppointed_CommonLesson(EnVCSquadLesson squadLesson, IList<EnVCLessonAct> values) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(squadLesson.SolutionId);
            StoredCommonLesson(d, squadLesson.AutoId);
            SetActStates(d, values, squadLesson.AutoId);
        });

        /// <summary>
        /// 各课时活动的TimeValue与IsLocked
        /// </summary>
        public ValueText<bool> ModifyLessonActStateAndTime(EnVCSolution solution, IList<EnVCLessonAct> values) => Sd.Write(s =>
            SetActStates(s.DataOf(solution.AutoId), values, 0));

        /// <summary>
        /// squadLessonId不为0时只接受此课务的活动
        /// </summary>
        private static void SetActStates(SolutionData d, IList<EnVCLessonAct> values, long squadLessonId)
        {
            var acts = new List<EnVCLessonAct>();
            foreach (EnVCLessonAct v in values)
            {
                EnVCLessonAct act = d.Lesson.LessonActList.Find(x => x.AutoId == v.AutoId);
                if (act == null || (squadLessonId != 0 && act.SquadLessonId != squadLessonId)) throw new RefuseException("课时活动不存在: " + v.AutoId);
                acts.Add(act);
            }
            for (int i = 0; i < acts.Count; i++)
            {
                acts[i].TimeValue = values[i].TimeValue;
                acts[i].IsLocked = values[i].IsLocked;
            }
        }
    }
}
