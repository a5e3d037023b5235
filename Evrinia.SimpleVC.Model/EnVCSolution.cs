/*
 * The stored schedule solution: owner, name and order, publish state, and the time layout that
 * VcSolution parses into enabled times.
 */
using System;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 排课方案。SectionSizeArrRv是各节(DaysSection 0..3)的课节数，逗号分隔，如"0,4,4,0"；
    /// ActiveDayArrRv是上课的星期几(0=周日..6=周六)，逗号分隔，如"1,2,3,4,5"，两周循环时第二周(+7)同样上课
    /// </summary>
    [Serializable]
    public class EnVCSolution : ISlnEntity
    {
        public long AutoId { get; set; }
        /// <summary>
        /// 方案本身即其所属的方案
        /// </summary>
        public long SolutionId => AutoId;
        /// <summary>
        /// 所有者(EnEMUser.AutoId)
        /// </summary>
        public long UserId { get; set; }
        [GridBindColumn(Title = "方案名称", Width = 150)]
        public string Name { get; set; }
        [GridBindColumn(Title = "次序")]
        public string Sequence { get; set; }

        /// <summary>
        /// With SingleWeek, VcSolution disables every day from 7 upward; any other mode uses both
        /// weeks.
        /// </summary>
        public ScheduleRecycleMode RecycleMode { get; set; }
        /// <summary>
        /// With these defaults a new solution has 4 morning and 4 afternoon periods, Monday to
        /// Friday.
        /// </summary>
        public string SectionSizeArrRv { get; set; } = "0,4,4,0";
        public string ActiveDayArrRv { get; set; } = "1,2,3,4,5";

        /// <summary>
        /// 是否已在网上发布
        /// </summary>
        [GridBindColumn(Title = "已发布")]
        public bool IsPublished { get; set; }
        /// <summary>
        /// 发布的访问键
        /// </summary>
        [GridBindColumn(Title = "发布键")]
        public string PublishKey { get; set; }
    }
}
