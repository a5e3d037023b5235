// Stand-in for the product's server (it can't be had here): rule groups and their members, rule
// values, and the data packet that hands a solution's data over in containers.
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace SimpleVCServer
{
    public class RuleGroupMngSvr : SvrObject, IRuleGroupMng_Svr
    {
        public RuleGroupMngSvr(ServerData sd) : base(sd) { }

        private static void CheckName(SolutionData d, EnVCRuleGroup value)
        {
            string name = value.Name.SafeTrim();
            if (string.IsNullOrEmpty(name)) throw new RefuseException("规则组名称不能为空");
            if (d.RuleGroup.RuleGroupList.Exists(x => x.AutoId != value.AutoId && x.Name.SafeTrim() == name))
                throw new RefuseException("规则组名称重复: " + name);
        }

        private static EnVCRuleGroup Stored(SolutionData d, long id)
        {
            EnVCRuleGroup g = d.RuleGroup.RuleGroupList.Find(x => x.AutoId == id);
            if (g == null) throw new RefuseException("规则组不存在");
            return g;
        }

        public ValueText<EnVCRuleGroup> AddGroup(EnVCRuleGroup value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            CheckName(d, value);
            EnVCRuleGroup g = DataStore.Copy(value);
            g.AutoId = s.NewId();
            d.RuleGroup.RuleGroupList.Add(g);
            return new ValueText<EnVCRuleGroup>(g);
        });

        /// <summary>
        /// 连同其成员与规则
        /// </summary>
        public ValueText<bool> RemoveGroup(EnVCRuleGroup value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            d.RuleGroup.RuleGroupList.Remove(Stored(d, value.AutoId));
            d.RuleGroup.RuleGroupMemberList.RemoveAll(x => x.RuleGroupId == value.AutoId);
            s.RemoveRuleRefs(d, nameof(EnVCRuleGroup), value.AutoId);
        });

        public ValueText<bool> ModifyGroup(EnVCRuleGroup value) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(value.SolutionId);
            EnVCRuleGroup old = Stored(d, value.AutoId);
            CheckName(d, value);
            d.RuleGroup.RuleGroupList[d.RuleGroup.RuleGroupList.IndexOf(old)] = DataStore.Copy(value);
        });

        public bool GroupIsExist(EnVCRuleGroup value) => Sd.Read(s =>
            s.Data.ContainsKey(value.SolutionId) && s.Data[value.SolutionId].RuleGroup.RuleGroupList.Exists(x => x.AutoId != value.AutoId && x.Name.SafeTrim() == value.Name.SafeTrim()));

        public IList<EnVCRuleGroup> QueryGroup(WhereList where) => Sd.Read(s => s.All(d => d.RuleGroup.RuleGroupList).FindAll(x => where == null || where.IsMatch(x)));

        public EnVCRuleGroup GetRuleGroup(long id) => Sd.Read(s => s.All(d => d.RuleGroup.RuleGroupList).Find(x => x.AutoId == id));

        /// <summary>
        /// 以entity为成员的规则组
        /// </summary>
        public IEnumerable<EnVCRuleGroup> ListGroups(ISlnEntity entity) => Sd.Read(s =>
        {
            SolutionData d = s.DataOf(entity.SolutionId);
            string typeName = entity.GetType().Name;
            return d.RuleGroup.RuleGroupList.FindAll(g => d.RuleGroup.RuleGroupMemberList.Exists(m =>
                m.RuleGroupId == g.AutoId && m.MemberTypeName == typeName && m.MemberId == entity.AutoId));
        });

        public IList<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group) => Sd.Read(s =>
            s.DataOf(group.SolutionId).RuleGroup.RuleGroupMemberList.FindAll(x => x.RuleGroupId == group.AutoId));

        /// <summary>
        /// 替换规则组的全部成员；null即清空
        /// </summary>
        public ValueText<bool> SetMembers(EnVCRuleGroup group, IList<EnVCRuleGroupMember> values) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(group.SolutionId);
            Stored(d, group.AutoId);
            d.RuleGroup.RuleGroupMemberList.RemoveAll(x => x.RuleGroupId == group.AutoId);
            if (values != null)
                foreach (EnVCRuleGroupMember v in values)
                    d.RuleGroup.RuleGroupMemberList.Add(new EnVCRuleGroupMember
                    {
                        AutoId = s.NewId(),
                        SolutionId = group.SolutionId,
                        RuleGroupId = group.AutoId,
                        MemberTypeName = v.MemberTypeName,
                        MemberId = v.MemberId
                    });
        });

        public IList<EnVCRuleGroupMember> QueryRuleGroupMember(WhereList where) => Sd.Read(s => s.All(d => d.RuleGroup.RuleGroupMemberList).FindAll(x => where == null || where.IsMatch(x)));
    }

    public class RuleValueMngSvr : SvrObject, IRuleValueMng_Svr
    {
        public RuleValueMngSvr(ServerData sd) : base(sd) { }

        public IList<VcTime> GetDoubleLessonStartTime(EnVCSolution solution) => Sd.Read(s => s.DataOf(solution.AutoId).RuleValue.DoubleLessonStartTimeList);

        public ValueText<bool> SetDoubleLessonStartTime(EnVCSolution solution, IList<VcTime> values) => Sd.Write(s =>
        {
            s.DataOf(solution.AutoId).RuleValue.DoubleLessonStartTimeList = new List<VcTime>(values);
        });

        public IList<VcTimeValue<AbsRule>> GetLessonKindRule(EnVCSolution solution, LessonKind lessonKind) => Sd.Read(s =>
        {
            DataContainerRuleValue rv = s.DataOf(solution.AutoId).RuleValue;
            return lessonKind == LessonKind.Normal ? rv.LessonRuleList_Normal : rv.LessonRuleList_SelfStudy;
        });

        public void SetLessonKindRule(EnVCSolution solution, LessonKind lessonKind, IList<VcTimeValue<AbsRule>> values)
        {
            ValueText<bool> rt = Sd.Write(s =>
            {
                DataContainerRuleValue rv = s.DataOf(solution.AutoId).RuleValue;
                var list = DataStore.Copy(new List<VcTimeValue<AbsRule>>(values));
                if (lessonKind == LessonKind.Normal) rv.LessonRuleList_Normal = list;
                else rv.LessonRuleList_SelfStudy = list;
            });
            if (!rt.Value) throw new RefuseException(rt.Text);
        }

        /// <summary>
        /// 按实体的类型名与AutoId
        /// </summary>
        public IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity) => Sd.Read(s =>
            new DataProviderRuleValueImpl(s.DataOf(entity.SolutionId).RuleValue).GetEntityRule(entity));

        /// <summary>
        /// 替换实体的时间规则
        /// </summary>
        public ValueText<bool> SetEntityRule(ISlnEntity entity, IList<VcTimeValue<AbsRule>> values) => Sd.Write(s =>
        {
            SolutionData d = s.DataOf(entity.SolutionId);
            string typeName = entity.GetType().Name;
            d.RuleValue.EntityRuleList.RemoveAll(x => x.Kind == EntityRuleItemKind.TimeRule && x.EntityTypeName == typeName && x.EntityId == entity.AutoId);
            foreach (VcTimeValue<AbsRule> v in values)
                d.RuleValue.EntityRuleList.Add(new EnVCEntityRuleItem
                {
                    AutoId = s.NewId(),
                    SolutionId = entity.SolutionId,
                    Kind = EntityRuleItemKind.TimeRule,
                    EntityTypeName = typeName,
                    EntityId = entity.AutoId,
                    TimeValue = v.Time.Int32Value,
                    Rule = v.Value
                });
        });

        public IList<EnVCEntityRuleItem> QueryEntityRule(WhereList where) => Sd.Read(s => s.All(d => d.RuleValue.EntityRuleList).FindAll(x => where == null || where.IsMatch(x)));
    }

    /// <summary>
    /// 一个方案的数据，均为副本
    /// </summary>
    public class DataPacketSvr : SvrObject, IDataPacketBuilder
    {
        public DataPacketSvr(ServerData sd) : base(sd) { }

        public DataContainerBaseData GetBaseDataCtn(EnVCSolution solution) => Sd.Read(s => s.DataOf(solution.AutoId).BaseData);
        public DataContainerLesson GetLessonData(EnVCSolution solution) => Sd.Read(s => s.DataOf(solution.AutoId).Lesson);
        public IList<EnVCLessonAct> ListLessonActs(EnVCSolution solution) => Sd.Read(s => s.DataOf(solution.AutoId).Lesson.LessonActList);
        public DataContainerRuleGroup GetRuleGroupDatam(EnVCSolution solution) => Sd.Read(s => s.DataOf(solution.AutoId).RuleGroup);
        public DataContainerRuleValue GetRuleValueData(EnVCSolution solution) => Sd.Read(s => s.DataOf(solution.AutoId).RuleValue);
    }
}
