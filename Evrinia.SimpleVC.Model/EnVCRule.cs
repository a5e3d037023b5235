/*
 * Holds named rule groups, the entities that belong to each group, and per-time rules set on an
 * entity. Members and rule items refer to their entity by type name plus id rather than by a typed
 * reference, so any entity type can be grouped or given rules.
 */
using System;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 规则组，EntityTypeName是成员的类型名（如"EnVCSquad"）
    /// </summary>
    [Serializable]
    public class EnVCRuleGroup : ISlnEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Sequence { get; set; }
        public string TheTypeText { get; set; }
        public string EntityTypeName { get; set; }
    }

    /// <summary>
    /// 规则组成员，MemberTypeName是成员的类型名
    /// </summary>
    [Serializable]
    public class EnVCRuleGroupMember
    {
        /// <summary>
        /// Unlike EnVCRuleGroup, this class does not declare ISlnEntity, so it cannot be passed
        /// where that interface is required.
        /// </summary>
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public long RuleGroupId { get; set; }
        public string MemberTypeName { get; set; }
        public long MemberId { get; set; }
    }

    /// <summary>
    /// 实体(类型名EntityTypeName与EntityId)在某时间的规则
    /// </summary>
    [Serializable]
    public class EnVCEntityRuleItem
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        /// <summary>
        /// TimeRule is the only kind defined, with value 0.
        /// </summary>
        public EntityRuleItemKind Kind { get; set; }
        public string EntityTypeName { get; set; }
        public long EntityId { get; set; }
        public int TimeValue { get; set; }
        /// <summary>
        /// Left at its default, this is 无课安排, which AbsRule documents as no rule set at that time.
        /// </summary>
        public AbsRule Rule { get; set; }
    }
}
