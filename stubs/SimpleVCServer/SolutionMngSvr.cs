// Stand-in for the product's server (it can't be had here): solutions per user (add, clone with
// its data, delete, settings, deliver, clean-up, summaries).
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace SimpleVCServer
{
    public class SolutionMngSvr : SvrObject, ISolutionMng_Svr
    {
        public SolutionMngSvr(ServerData sd) : base(sd) { }

        private static EnVCSolution Stored(DataStore s, long id)
        {
            EnVCSolution sln = s.FindSolution(id);
            if (sln == null) throw new RefuseException("排课方案不存在");
            return sln;
        }

        public ValueText<EnVCSolution> AddSolution(EnVCSolution value) => Sd.Write(s =>
        {
            EnVCSolution sln = DataStore.Copy(value);
            sln.AutoId = s.NewId();
            s.Solutions.Add(sln);
            s.Data.Add(sln.AutoId, new SolutionData());
            return new ValueText<EnVCSolution>(sln);
        });

        /// <summary>
        /// 复制方案及其全部数据（Id重新分配）；transientActs中的时间与锁定覆盖所存的
        /// </summary>
        public ValueText<EnVCSolution> CloneSolution(EnVCSolution value, string newName, IList<EnVCLessonAct> transientActs) => Sd.Write(s =>
        {
            EnVCSolution sln = DataStore.Copy(Stored(s, value.AutoId));
            sln.AutoId = s.NewId();
            sln.Name = newName;
            sln.IsPublished = false;
            sln.PublishKey = null;
            SolutionData d = DataStore.Copy(s.DataOf(value.AutoId));
            if (transientActs != null)
                foreach (EnVCLessonAct t in transientActs)
                {
                    EnVCLessonAct act = d.Lesson.LessonActList.Find(x => x.AutoId == t.AutoId);
                    if (act == null) continue;
                    act.TimeValue = t.TimeValue;
                    act.IsLocked = t.IsLocked;
                }
            s.Renumber(d, sln.AutoId);
            s.Solutions.Add(sln);
            s.Data.Add(sln.AutoId, d);
            return new ValueText<EnVCSolution>(sln);
        });

        public ValueText<bool> DeleteSolution(EnVCSolution value) => Sd.Write(s =>
        {
            s.Solutions.Remove(Stored(s, value.AutoId));
            s.Data.Remove(value.AutoId);
            foreach (string key in new List<string>(s.TempKeys.Keys))
                if (s.TempKeys[key] == value.AutoId) s.TempKeys.Remove(key);
        });

        /// <summary>
        /// 方案的名称、次序与时间设置；时间设置变了，不再启用的时间上的课时活动成为未排
        /// </summary>
        public ValueText<bool> ModifySolution_Schedule(EnVCSolution value) => Sd.Write(s =>
        {
            EnVCSolution sln = Stored(s, value.AutoId);
            sln.Name = value.Name;
            sln.Sequence = value.Sequence;
            sln.RecycleMode = value.RecycleMode;
            sln.SectionSizeArrRv = value.SectionSizeArrRv;
            sln.ActiveDayArrRv = value.ActiveDayArrRv;
            s.UnplaceDisabledActs(sln, s.DataOf(sln.AutoId), new List<string>());
        });

        /// <summary>
        /// 发布设置；发布而没有发布键时生成一个
        /// </summary>
        public ValueText<bool> ModifySolution_WebPublish(EnVCSolution value) => Sd.Write(s =>
        {
            EnVCSolution sln = Stored(s, value.AutoId);
            sln.IsPublished = value.IsPublished;
            sln.PublishKey = value.IsPublished && string.IsNullOrEmpty(value.PublishKey) ? DataStore.NewKey() : value.PublishKey;
        });

        public ValueText<bool> ModifySolution(EnVCSolution value)
        {
            ValueText<bool> rt = ModifySolution_Schedule(value);
            return rt.Value ? ModifySolution_WebPublish(value) : rt;
        }

        /// <summary>
        /// 检查并修复方案的数据，返回修复信息；方案不存在时为null
        /// </summary>
        public IList<string> CleanUpSolution(EnVCSolution value)
        {
            ValueText<IList<string>> rt = Sd.Write(s =>
                new ValueText<IList<string>>(s.CleanUp(Stored(s, value.AutoId), s.DataOf(value.AutoId))));
            return rt.Value;
        }

        public EnVCSolution GetSolution(long id) => Sd.Read(s => s.FindSolution(id));

        public IList<EnVCSolution> QuerySolution(WhereList where) => Sd.Read(s => s.Solutions.FindAll(x => where == null || where.IsMatch(x)));

        /// <summary>
        /// 移交给登录名为deliverTo的用户
        /// </summary>
        public ValueText<bool> DeliverSolution(EnVCSolution value, string deliverTo) => Sd.Write(s =>
        {
            EnVCSolution sln = Stored(s, value.AutoId);
            UserAccount acc = s.FindUser(deliverTo.SafeTrim());
            if (acc == null) throw new RefuseException("用户不存在: " + deliverTo);
            if (acc.User.AutoId == sln.UserId) throw new RefuseException("方案已属于此用户");
            sln.UserId = acc.User.AutoId;
        });

        public IList<VcSolutionSummary> QuerySolutionSummary(WhereList where) => Sd.Read(s =>
            s.Solutions.FindAll(x => where == null || where.IsMatch(x)).ConvertAll(x =>
            {
                List<EnVCLessonAct> acts = s.DataOf(x.AutoId).Lesson.LessonActList;
                return new VcSolutionSummary
                {
                    SolutionId = x.AutoId,
                    Name = x.Name,
                    LessonActCount = acts.Count,
                    ScheduledActCount = acts.FindAll(a => a.TimeValue != 0).Count
                };
            }));
    }
}
