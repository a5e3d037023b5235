/*
 * Enumerations for time rules, rule item kinds, sections of the day and classroom types; each
 * Description gives the text shown to users.
 */
using System.ComponentModel;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 某时间的规则；缺省值无课安排表示此时间未设规则，ILLEGALITY为禁排
    /// </summary>
    public enum AbsRule
    {
        /// <summary>
        /// Being 0, this is also the value of any unset AbsRule field.
        /// </summary>
        [Description("无课安排")]
        无课安排 = 0,
        [Description("可排")]
        Free = 1,
        [Description("优先")]
        L = 2,
        [Description("禁排")]
        ILLEGALITY = 3,
    }

    public enum EntityRuleItemKind
    {
        [Description("时间规则")]
        TimeRule = 0,
    }

    /// <summary>
    /// 一天中的节
    /// </summary>
    public enum DaysSection
    {
        /// <summary>
        /// These values 0..3 index VcSolution's SectionSize and, multiplied by 6, locate a period
        /// in VcTimeValueMatrix.
        /// </summary>
        [Description("早晨")]
        EarlyMorning = 0,
        [Description("上午")]
        Morning = 1,
        [Description("下午")]
        Afternoon = 2,
        [Description("晚上")]
        Evening = 3,
    }

    /// <summary>
    /// 只有专业教室独占使用，会有场地冲突
    /// </summary>
    public enum ClassroomType
    {
        [Description("班级教室")]
        ClassRoom = 0,
        [Description("共享教室")]
        NormalDisperse = 1,
        [Description("专业教室")]
        ProfessionalClassroom = 2,
    }
}
