using System.ComponentModel;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 某时间的规则，按顺序由宽到严：Free(默认，无约束) &lt; L(优先) &lt; Dislike(尽量不排) &lt; ILLEGALITY(禁排) &lt; 无课安排
    /// </summary>
    public enum AbsRule
    {
        [Description("可排")]
        Free = 0,
        [Description("优先")]
        L = 1,
        [Description("尽量不排")]
        Dislike = 2,
        [Description("禁排")]
        ILLEGALITY = 3,
        [Description("无课安排")]
        无课安排 = 4,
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
