/*
 * Holds the settings for one scheduling run: the squads to work on, a set of boolean options, a
 * number of attempts and a handler that receives string event messages. It is a plain property bag
 * with no logic of its own.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model
{
    public class VcSchedulePara
    {
        public IList<EnVCSquad> squadList { get; set; }
        public bool ClearSchedule { get; set; }
        public bool OnlyPerfect { get; set; }
        public int ScheduleAttempts { get; set; }
        public bool LsnFocusCountToMin { get; set; }

        public bool TchLsnFocusCountToMin { get; set; }

        public bool TchLsnFocusCountAtHalfDayToMax { get; set; }

        /// <summary>
        /// 老师的年级课要维持整齐吗？
        /// </summary>
        public bool TchGradeLsnNeat { get; set; }

        public bool SDWeeksCourseLike { get; set; }

        public bool ContinueSchedule { get; set; }

        public bool AtSchedule { get; set; }

        public bool EndSchedule { get; set; }

        public EventHandler<EventArgs<string>> ScheduleEvent { get; set; }
    }
}
