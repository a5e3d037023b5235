/*
 * Display row for a lesson act that could not be scheduled: everything ViewSquadLessonAct shows,
 * plus a bound column for the reason.
 */
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 排课失败的课节显示行（ViewSquadLessonAct 加失败原因列）
    /// </summary>
    public class ViewFailLsnAct : ViewSquadLessonAct
    {
        /// <summary>
        /// FailedCause is not set here; the caller fills it in after construction.
        /// </summary>
        public ViewFailLsnAct(IDataProviderBaseData baseDataCnt, VcLsnAct lsnAct)
            : base(baseDataCnt, lsnAct)
        {
        }

        /// <summary>
        /// 失败原因
        /// </summary>
        [GridBindColumn(Title = "原因", Sequence = 10)]
        public string FailedCause { get; set; }
    }
}
