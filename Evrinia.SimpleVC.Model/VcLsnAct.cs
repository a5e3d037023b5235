/*
 * Models lesson acts while scheduling, and the containers built around them. VcLsnAct copies a
 * stored act and resolves its class lesson through the provider on demand, and IsFixed and IsFree
 * mark whether it may be moved. The Bag classes group an entity's acts by time,
 * VcFailLsnActContainer sorts failed acts by cause, and the two item classes are grid rows
 * explaining a rule or a clash.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 排课中的课时活动：EnVCLessonAct加上其班级课务、时间和固定状态
    /// </summary>
    [Serializable]
    public class VcLsnAct : EnVCLessonAct
    {
        /// <summary>
        /// Not serialized, so an act that has been deserialized or made with the parameterless
        /// constructor has no provider, and SquadLesson returns null.
        /// </summary>
        [NonSerialized]
        private IDataProviderLesson LessonProvider;

        public VcLsnAct()
        {
        }

        /// <summary>
        /// 复制act的各字段，班级课务由lessonProvider按SquadLessonId查找
        /// </summary>
        public VcLsnAct(IDataProviderLesson lessonProvider, EnVCLessonAct act)
        {
            // IsFixed is not copied, so it stays false until set; act must not be null, or reading
            // act.AutoId throws.
            LessonProvider = lessonProvider;
            AutoId = act.AutoId;
            SolutionId = act.SolutionId;
            SquadLessonId = act.SquadLessonId;
            TimeValue = act.TimeValue;
            IsLocked = act.IsLocked;
            IsDblLessonAct = act.IsDblLessonAct;
        }

        /// <summary>
        /// 没有provider或找不到时为null
        /// </summary>
        public EnVCSquadLesson SquadLesson => LessonProvider == null ? null : LessonProvider.TryGetSquadLesson(SquadLessonId);

        /// <summary>
        /// A new VcTime is built from the current TimeValue on each read.
        /// </summary>
        public VcTime Time => new VcTime(TimeValue);

        /// <summary>
        /// 由年级固定课确定的时间，不可移动
        /// </summary>
        public bool IsFixed { get; set; }

        /// <summary>
        /// 既未锁定也未固定
        /// </summary>
        public bool IsFree => !IsLocked && !IsFixed;
    }

    /// <summary>
    /// 一个实体的课表：Schedule为各时间上的课时活动（连堂在两个时间上都有）
    /// </summary>
    public class Bag_Schedule<T> where T : ISlnEntity
    {
        public T Entity { get; set; }
        /// <summary>
        /// A list is stored for each time because several acts can share a time, and a
        /// double-period act appears at both of its times.
        /// </summary>
        public VcTimeValueMatrix<IList<VcLsnAct>> Schedule { get; set; }
        /// <summary>
        /// 实体的全部课时活动，含未排的
        /// </summary>
        public IList<VcLsnAct> ActList { get; set; }
        /// <summary>
        /// The lessons behind the acts, kept alongside the per-time view.
        /// </summary>
        public IList<EnVCSquadLesson> LessonList { get; set; }
    }

    /// <summary>
    /// 班级课表：每个时间最多一个课时活动
    /// </summary>
    public class Bag_SquadSchedule : Bag_Schedule<ISlnEntity>
    {
        public EnVCSquad Squad { get; set; }
        /// <summary>
        /// Unlike Schedule, this holds at most one act per time.
        /// </summary>
        public VcTimeValueMatrix<VcLsnAct> ActMatrix { get; set; }
        /// <summary>
        /// Acts with no time, which cannot be placed in ActMatrix.
        /// </summary>
        public IList<VcLsnAct> UnScheduledActs { get; set; }
    }

    /// <summary>
    /// 一组（年级）及其班级
    /// </summary>
    public class Bag_GroupMember
    {
        /// <summary>
        /// Group is a display row, so it can wrap a grade or another entity type.
        /// </summary>
        public ViewEntity Group { get; set; }
        public IList<EnVCSquad> SquadList { get; set; }
    }

    /// <summary>
    /// 未成功的课时活动，每个只在一个列表中
    /// </summary>
    public class VcFailLsnActContainer
    {
        /// <summary>
        /// All four lists start empty, so FailedActCount works on a new container.
        /// </summary>
        public IList<VcLsnAct> TchClashActList { get; set; } = new List<VcLsnAct>();
        public IList<VcLsnAct> ClsrmClashActList { get; set; } = new List<VcLsnAct>();
        /// <summary>
        /// 违反规则的
        /// </summary>
        public IList<VcLsnAct> EstopActList { get; set; } = new List<VcLsnAct>();
        /// <summary>
        /// 未排或时间无效的
        /// </summary>
        public IList<VcLsnAct> TimeIsVoidActList { get; set; } = new List<VcLsnAct>();

        /// <summary>
        /// The sum of the four lists, e.g. 2 teacher clashes, 0 classroom clashes, 1 rule breach
        /// and 3 void times give 6; because each act sits in only one list, this is also the number
        /// of failed acts.
        /// </summary>
        public int FailedActCount => TchClashActList.Count + ClsrmClashActList.Count + EstopActList.Count + TimeIsVoidActList.Count;
    }

    /// <summary>
    /// 课时活动在某时间的规则的来源
    /// </summary>
    public class VcLsnActRuleSourceItem
    {
        /// <summary>
        /// Source, Time and Rule hold the raw values; only the text properties below are bound as
        /// grid columns.
        /// </summary>
        public ISlnEntity Source { get; set; }
        public VcTime Time { get; set; }
        public AbsRule Rule { get; set; }
        [GridBindColumn(Title = "来源类别")]
        public string SourceTypeText { get; set; }
        [GridBindColumn(Title = "来源")]
        public string SourceName { get; set; }
        [GridBindColumn(Title = "规则")]
        public string RuleText { get; set; }
    }

    /// <summary>
    /// 与课时活动冲突的另一课时活动及冲突的教师或教室
    /// </summary>
    public class VcLsnActClashSourceItem
    {
        /// <summary>
        /// ClashEntity names the teacher or classroom the two acts share at Time.
        /// </summary>
        public VcLsnAct ClashAct { get; set; }
        public ISlnEntity ClashEntity { get; set; }
        public VcTime Time { get; set; }
        [GridBindColumn(Title = "冲突类别")]
        public string ClashKindText { get; set; }
        [GridBindColumn(Title = "冲突对象")]
        public string ClashEntityName { get; set; }
        [GridBindColumn(Title = "冲突课节")]
        public string ClashActText { get; set; }
    }
}
