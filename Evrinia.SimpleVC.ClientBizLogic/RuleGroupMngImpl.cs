/*
 * Keeps a client-side cache of one solution's rule groups and group members, loaded from the
 * server's solution data packet, and sends every change through the server adapter before touching
 * that cache. Writes check that the entity's SolutionId matches the open solution, call the
 * server, and on success update the cached group list and set IsModified. While IsModified is
 * true, RuleGroupProvider throws. ReLoadBuf refetches the container, drops the provider and clears
 * the flag, so a reload is needed between edits and provider use.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    class RuleGroupMngImpl : IRuleGroupMng_Client
    {
        internal VCClientBizLogicImpl ThisModule
        {
            get;
            private set;
        }
        private IDataProviderRuleGroup _RuleGroupProvider;
        private DataContainerRuleGroup RuleGroupCtn
        {
            get;
            set;
        }
        public bool IsModified
        {
            get;
            internal set;
        }

        /// <summary>
        /// ReLoadBuf runs here, so ThisModule.NowSolution and its server adapter must already be
        /// usable when the manager is created.
        /// </summary>
        public RuleGroupMngImpl(VCClientBizLogicImpl thisModule)
        {
            this.ThisModule = thisModule;
            ReLoadBuf();
        }
        /// <summary>
        /// The provider is built lazily over the current container and reset to null by ReLoadBuf,
        /// so after a reload the next access wraps the fresh data.
        /// </summary>
        public IDataProviderRuleGroup RuleGroupProvider
        {
            get
            {
                if (IsModified) throw new Exception("数据已变更");
                if (_RuleGroupProvider == null) _RuleGroupProvider = new DataProviderRuleGroupImpl(RuleGroupCtn);
                return _RuleGroupProvider;
            }
        }

        public ValueText<EnVCRuleGroup> AddGroup(EnVCRuleGroup value)
        {
            // SolutionId is always overwritten with the open solution's id. The cache receives the
            // entity the server returns, not the argument.
            value.SolutionId = ThisModule.NowSolution.AutoId;
            ValueText<EnVCRuleGroup> vt = ThisModule.ServerAdapter.RuleGroupMng.AddGroup(value);
            if (vt.Value != null)
            {
                RuleGroupCtn.RuleGroupList.Add(vt.Value);
                IsModified = true;
            }
            return vt;
        }

        public ValueText<bool> RemoveGroup(EnVCRuleGroup value)
        {
            if (value.SolutionId != ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            ValueText<bool> vt = ThisModule.ServerAdapter.RuleGroupMng.RemoveGroup(value);
            if (vt.Value)
            {
                IsModified = true;
                // The cached group is found by AutoId, and First throws if the cache holds no such
                // group.
                EnVCRuleGroup nowGrp = RuleGroupCtn.RuleGroupList.First(x => x.AutoId == value.AutoId);
                RuleGroupCtn.RuleGroupList.Remove(nowGrp);
            }
            return vt;
        }

        public ValueText<bool> ModifyGroup(EnVCRuleGroup value)
        {
            if (value.SolutionId != ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            ValueText<bool> vt = ThisModule.ServerAdapter.RuleGroupMng.ModifyGroup(value);
            if (vt.Value)
            {
                IsModified = true;
                EnVCRuleGroup nowGrp = RuleGroupCtn.RuleGroupList.First(x => x.AutoId == value.AutoId);
                // The cached object is kept and CopyProperty is applied to it with the argument,
                // so references already handed out still point at the same instance.
                value.CopyProperty(nowGrp);
            }
            return vt;
        }

        public bool IsExist(EnVCRuleGroup value)
        {
            // Only the incoming name is trimmed, and the comparison is exact and case-sensitive.
            // The group's own AutoId is excluded, so keeping a group's current name is not a
            // clash: with cached {1:"A"}, a value with AutoId 1 and Name " A " gives false, while
            // AutoId 2 gives true.
            string name = value.Name.SafeTrim();
            return RuleGroupCtn.RuleGroupList.Any(x =>
                x.Name == name
                && x.AutoId != value.AutoId);
        }

        public IList<EnVCRuleGroup> QueryGroup(string name)
        {
            // A null or empty name returns a copy of all groups. Otherwise groups are matched by
            // case-sensitive substring, and unnamed groups are skipped. Both paths return new
            // lists, so callers cannot alter the cache.
            if (string.IsNullOrEmpty(name)) return new List<EnVCRuleGroup>(RuleGroupCtn.RuleGroupList);
            var list =
                from x in RuleGroupCtn.RuleGroupList
                where x.Name != null && x.Name.Contains(name)
                select x;
            return list.ToList();
        }

        public IList<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group)
        {
            if (group.SolutionId != ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            var list =
                from x in RuleGroupCtn.RuleGroupMemberList
                where x.RuleGroupId == @group.AutoId
                select x;
            return list.ToList();
        }

        public ValueText<bool> SetMembers(EnVCRuleGroup group, IList<EnVCRuleGroupMember> values)
        {
            // 检测参数完整性
            if (group.SolutionId != ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            if (values != null)
            {
                foreach (EnVCRuleGroupMember m in values)
                {
                    if (m.SolutionId != ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
                }
            }
            // The flag is set before the server call, whatever the call returns. The cached member
            // list is not updated here, so GetMembers shows the old members until ReLoadBuf.
            IsModified = true;
            return ThisModule.ServerAdapter.RuleGroupMng.SetMembers(group, values);
        }

        public IEnumerable<EnVCRuleGroup> GetGroups(ISlnEntity entity)
        {
            if (entity.SolutionId != ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            string memberTypeName = entity.GetType().Name;
            var list =
                from x in RuleGroupCtn.RuleGroupMemberList
                where x.MemberTypeName == memberTypeName
                    && x.MemberId == entity.AutoId
                select x;
            return null;
        }

        /// <summary>
        /// 重新加载缓存
        /// </summary>
        public void ReLoadBuf()
        {
            RuleGroupCtn =
                ThisModule.ServerAdapter.SolutionDataPacket.GetRuleGroupDatam(ThisModule.NowSolution);
            _RuleGroupProvider = null;
            IsModified = false;
        }

        #region IDataProviderRuleGroup 成员

        public IList<EnVCRuleGroup> ListRuleGroup()
        {
            return new List<EnVCRuleGroup>(RuleGroupCtn.RuleGroupList);
        }

        #endregion
    }
}
