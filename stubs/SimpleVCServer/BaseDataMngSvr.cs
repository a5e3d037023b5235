// Stand-in for the product's server (it can't be had here): base data of a solution (grades,
// squads, teachers, courses, classrooms), with the duplicate-name and in-use refusals.
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace SimpleVCServer
{
    /// <summary>
    /// 服务器端对象：按引用传给客户端，不过期
    /// </summary>
    public abstract class SvrObject : MarshalByRefObject
    {
        protected readonly ServerData Sd;

        protected SvrObject(ServerData sd)
        {
            Sd = sd;
        }

        public override object InitializeLifetimeService() => null;
    }

    /// <summary>
    /// 一种基本数据的增删改查；名称在方案内唯一
    /// </summary>
    public abstract class EntityMngSvr<T> : SvrObject where T : class, IViewEntity
    {
        protected EntityMngSvr(ServerData sd) : base(sd) { }

        /// <summary>
        /// 类别名称，用于提示
        /// </summary>
        protected abstract string Kind { get; }
        protected abstract List<T> ListOf(SolutionData d);
        /// <summary>
        /// 新增或修改前的检查
        /// </summary>
        protected virtual void Check(SolutionData d, T value) { }
        /// <summary>
        /// 删除前的检查（拒绝时先于任何改动）与连带删除
        /// </summary>
        protected virtual void OnRemove(DataStore s, SolutionData d, T value) { }
        protected virtual void OnAdd(DataStore s, SolutionData d, T value) { }
        /// <summary>
        /// 修改后（value已替换old）
        /// </summary>
        protected virtual void OnModify(DataStore s, SolutionData d, T old, T value) { }

        private void CheckName(SolutionData d, T value)
        {
            string name = value.Name.SafeTrim();
            if (string.IsNullOrEmpty(name)) throw new RefuseException(Kind + "名称不能为空");
            if (ListOf(d).Exists(x => x.AutoId != value.AutoId && x.Name.SafeTrim() == name))
                throw new RefuseException(Kind + "名称重复: " + name);
            Check(d, value);
        }

        private T Stored(SolutionData d, T value)
        {
            T old = ListOf(d).Find(x => x.AutoId == value.AutoId);
            if (old == null) throw new RefuseException(Kind + "不存在: " + value.Name);
            return old;
        }

        public ValueText<T> Add(T value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            CheckName(d, value);
            T item = DataStore.Copy(value);
            typeof(T).GetProperty("AutoId").SetValue(item, s.NewId(), null);
            ListOf(d).Add(item);
            OnAdd(s, d, item);
            return new ValueText<T>(item);
        });

        public ValueText<bool> Remove(T value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            T old = Stored(d, value);
            OnRemove(s, d, old);
            ListOf(d).Remove(old);
            s.RemoveRuleRefs(d, typeof(T).Name, old.AutoId);
        });

        public ValueText<bool> Modify(T value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            T old = Stored(d, value);
            CheckName(d, value);
            T item = DataStore.Copy(value);
            ListOf(d)[ListOf(d).IndexOf(old)] = item;
            OnModify(s, d, old, item);
        });

        public bool IsExist(T value) => Sd.Read(s =>
            s.Data.ContainsKey(value.SolutionId) && ListOf(s.Data[value.SolutionId]).Exists(x => x.AutoId != value.AutoId && x.Name.SafeTrim() == value.Name.SafeTrim()));

        public IList<T> Query(WhereList where) => Sd.Read(s => s.All(ListOf).FindAll(x => where == null || where.IsMatch(x)));

        protected T Get(long id) => Sd.Read(s => s.All(ListOf).Find(x => x.AutoId == id));
    }

    public class GradeMngSvr : EntityMngSvr<EnVCGrade>, IGradeMng_Svr
    {
        public GradeMngSvr(ServerData sd) : base(sd) { }
        protected override string Kind => "年级";
        protected override List<EnVCGrade> ListOf(SolutionData d) => d.BaseData.GradeList;
        public EnVCGrade GetGrade(long id) => Get(id);

        /// <summary>
        /// 连同其班级、年级课务一起删除
        /// </summary>
        protected override void OnRemove(DataStore s, SolutionData d, EnVCGrade value)
        {
            List<EnVCSquad> squads = d.BaseData.SquadList.FindAll(x => x.GradeId == value.AutoId);
            foreach (EnVCSquad squad in squads) s.RefuseSquadInCommonLesson(d, squad);
            foreach (EnVCSquad squad in squads)
            {
                s.RemoveSquadFromGrade(d, squad);
                d.BaseData.SquadList.Remove(squad);
                s.RemoveRuleRefs(d, nameof(EnVCSquad), squad.AutoId);
            }
            foreach (EnVCGradeLesson gl in d.Lesson.GradeLessonList.FindAll(x => x.GradeId == value.AutoId))
                s.RemoveGradeLesson(d, gl);
        }
    }

    public class SquadMngSvr : EntityMngSvr<EnVCSquad>, ISquadMng_Svr
    {
        public SquadMngSvr(ServerData sd) : base(sd) { }
        protected override string Kind => "班级";
        protected override List<EnVCSquad> ListOf(SolutionData d) => d.BaseData.SquadList;
        public EnVCSquad GetSquad(long id) => Get(id);

        protected override void Check(SolutionData d, EnVCSquad value)
        {
            if (value.GradeId != 0 && !d.BaseData.GradeList.Exists(x => x.AutoId == value.GradeId))
                throw new RefuseException("年级不存在");
        }

        protected override void OnAdd(DataStore s, SolutionData d, EnVCSquad value) => s.AddSquadToGrade(d, value);

        protected override void OnRemove(DataStore s, SolutionData d, EnVCSquad value)
        {
            s.RefuseSquadInCommonLesson(d, value);
            s.RemoveSquadFromGrade(d, value);
        }

        protected override void OnModify(DataStore s, SolutionData d, EnVCSquad old, EnVCSquad value)
        {
            if (old.GradeId == value.GradeId) return;
            s.RemoveSquadFromGrade(d, old);
            s.AddSquadToGrade(d, value);
        }
    }

    public class TeacherMngSvr : EntityMngSvr<EnVCTeacher>, ITeacherMng_Svr
    {
        public TeacherMngSvr(ServerData sd) : base(sd) { }
        protected override string Kind => "教师";
        protected override List<EnVCTeacher> ListOf(SolutionData d) => d.BaseData.TeacherList;
        public EnVCTeacher GetTeacher(long id) => Get(id);
        public int GetCount(WhereList where) => Query(where).Count;

        protected override void OnRemove(DataStore s, SolutionData d, EnVCTeacher value)
        {
            if (d.Lesson.SquadLessonList.Exists(x => new List<long>(x.EachTeacherId()).Contains(value.AutoId)))
                throw new RefuseException("教师 " + value.Name + " 已被安排课务，不能删除");
        }
    }

    public class CourseMngSvr : EntityMngSvr<EnVCCourse>, ICourseMng_Svr
    {
        public CourseMngSvr(ServerData sd) : base(sd) { }
        protected override string Kind => "课程";
        protected override List<EnVCCourse> ListOf(SolutionData d) => d.BaseData.CourseList;
        public EnVCCourse GetCourse(long id) => Get(id);

        protected override void OnRemove(DataStore s, SolutionData d, EnVCCourse value)
        {
            if (d.Lesson.GradeLessonList.Exists(x => x.CourseId == value.AutoId) || d.Lesson.SquadLessonList.Exists(x => x.CourseId == value.AutoId))
                throw new RefuseException("课程 " + value.Name + " 已被课务使用，不能删除");
        }
    }

    public class ClassroomMngSvr : EntityMngSvr<EnVCClassroom>, IClassroomMng_Svr
    {
        public ClassroomMngSvr(ServerData sd) : base(sd) { }
        protected override string Kind => "教室";
        protected override List<EnVCClassroom> ListOf(SolutionData d) => d.BaseData.ClassroomList;
        public EnVCClassroom GetClassroom(long id) => Get(id);

        protected override void OnRemove(DataStore s, SolutionData d, EnVCClassroom value)
        {
            if (d.Lesson.SquadLessonList.Exists(x => new List<long>(x.EachClassroomId()).Contains(value.AutoId)))
                throw new RefuseException("教室 " + value.Name + " 已被安排课务，不能删除");
        }
    }

    public class BaseDataMngSvr : MarshalByRefObject, IBaseDataMng_Svr
    {
        public BaseDataMngSvr(ServerData sd)
        {
            GradeMng = new GradeMngSvr(sd);
            SquadMng = new SquadMngSvr(sd);
            TeacherMng = new TeacherMngSvr(sd);
            CourseMng = new CourseMngSvr(sd);
            ClassroomMng = new ClassroomMngSvr(sd);
        }

        public override object InitializeLifetimeService() => null;
        public IGradeMng_Svr GradeMng { get; private set; }
        public ISquadMng_Svr SquadMng { get; private set; }
        public ITeacherMng_Svr TeacherMng { get; private set; }
        public ICourseMng_Svr CourseMng { get; private set; }
        public IClassroomMng_Svr ClassroomMng { get; private set; }
    }
}
