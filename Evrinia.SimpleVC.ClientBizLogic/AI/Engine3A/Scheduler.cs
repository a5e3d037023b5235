/*
 * Builds placements for free lesson acts over repeated seeded attempts and keeps the result with
 * the fewest unplaced acts, then the lowest soft cost. Run picks the target acts and clears either
 * all of them or only the failed ones, then snapshots their slots. Each attempt restores that
 * snapshot and orders the unplaced acts by difficulty. It puts each act at its cheapest feasible
 * slot or lets Repair shift one blocker, and in perfect mode it then improves placed acts one by
 * one. All placement state lives in the shared EngineData and is read back through Slot, so
 * Snapshot and Restore depend on Targets keeping a fixed order.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic.AI.Engine3A
{
    /// <summary>
    /// 自动排课：难排的课时先排，放到代价最小的可行时间；排不下的试着挪开唯一挡路的课时；
    /// 多次（按次序号取种子）尝试取未排最少、代价最小的结果。从不造成冲突或禁排
    /// </summary>
    internal class Scheduler
    {
        private readonly EngineData Data;
        private readonly VcSchedulePara Para;
        private readonly object Sender;
        /// <summary>
        /// Acts this run may place or move; an act's index here is its index in every snapshot
        /// array.
        /// </summary>
        private readonly List<EngAct> Targets = new List<EngAct>();
        /// <summary>
        /// Repair may shift only acts in this set, so acts outside the targets always stay where
        /// they are.
        /// </summary>
        private readonly HashSet<EngAct> Movable = new HashSet<EngAct>();
        /// <summary>
        /// Reseeded for each attempt, so every attempt can be reproduced from its number.
        /// </summary>
        private Random Rnd;

        public Scheduler(EngineData data, VcSchedulePara para, object sender)
        {
            Data = data;
            Para = para;
            Sender = sender;
        }

        public void Run()
        {
            HashSet<long> squads = null;
            // A missing or empty squad list makes every free act a target.
            if (Para.squadList != null && Para.squadList.Count > 0)
            {
                squads = new HashSet<long>();
                foreach (EnVCSquad s in Para.squadList) squads.Add(s.AutoId);
            }
            foreach (EngAct e in Data.Acts)
                if (e.Act.IsFree && (squads == null || Array.Exists(e.Lesson.Squads, squads.Contains)))
                {
                    Targets.Add(e);
                    Movable.Add(e);
                }
            // In perfect mode existing placements are kept and only failed acts are cleared;
            // otherwise every target is cleared below, and ClearSchedule always forces that full
            // clear.
            bool perfect = (Para.OnlyPerfect || Para.ContinueSchedule) && !Para.ClearSchedule;
            var failed = new HashSet<VcLsnAct>();
            VcFailLsnActContainer fail = Data.BuildFailContainer();
            foreach (IList<VcLsnAct> list in new[] { fail.TimeIsVoidActList, fail.TchClashActList, fail.ClsrmClashActList, fail.EstopActList })
                foreach (VcLsnAct a in list) failed.Add(a);
            // Taken before any clearing, so the timetable returns to this layout when no attempt
            // finishes.
            int[] original = Snapshot();
            foreach (EngAct e in Targets)
                if (!perfect || failed.Contains(e.Act)) Data.Unplace(e);

            // 被中止的那次不算；一次都未完成则恢复原样
            int[] start = Snapshot(), best = null;
            double bestCost = 0;
            // Starts at the maximum so the first finished attempt always becomes the best.
            int bestVoid = int.MaxValue;
            // Zero or a negative count falls back to the default.
            int attempts = Para.ScheduleAttempts <= 0 ? VcCommon.DefaultScheduleAttempts : Para.ScheduleAttempts;
            for (int k = 1; k <= attempts && !Para.EndSchedule; k++)
            {
                Restore(start);
                Rnd = new Random(k);
                // False means the run was stopped mid-attempt; that partial layout is dropped and
                // no further attempts run.
                if (!Attempt(perfect)) break;
                int nVoid = 0;
                double cost = 0;
                foreach (EngAct e in Targets)
                    if (e.Slot < 0) nVoid++;
                    else cost += Cost(e, e.Slot);
                // Fewer unplaced acts always win and cost only breaks ties; for example 2 unplaced
                // at cost 10 beats 3 unplaced at cost -5.
                if (nVoid < bestVoid || nVoid == bestVoid && cost < bestCost)
                {
                    best = Snapshot();
                    bestVoid = nVoid;
                    bestCost = cost;
                }
                Para.ScheduleEvent?.Invoke(Sender, new EventArgs<string>("第" + k + "次: 未排 " + nVoid + " 节"));
            }
            // The final placements always equal a full snapshot, never the leftover state of the
            // last attempt.
            Restore(best ?? original);
        }

        private bool Attempt(bool perfect)
        {
            var order = new List<EngAct>();
            var key = new Dictionary<EngAct, long>();
            foreach (EngAct e in Targets)
            {
                // Acts still placed from an earlier schedule are neither reordered nor placed
                // again.
                if (e.Slot >= 0) continue;
                int feasible = 0;
                for (int s = 0; s < EngineData.SlotCount; s++)
                    if (Data.CanPlace(e, s, true, true)) feasible++;
                int res = e.Lesson.Squads.Length + e.Lesson.Teachers.Length + e.Lesson.Rooms.Length;
                // Packs the order into one long: double-lesson acts first, then acts needing more
                // squads, teachers and rooms, then those with fewer feasible slots, with a random
                // 20-bit tie-break; a double-lesson act with 3 resources and 5 feasible slots gets
                // (96 << 40) + (5 << 20) + r, ahead of every single-lesson act.
                key[e] = ((long)(e.Act.IsDblLessonAct ? 0 : 1) << 50) + ((long)(99 - res) << 40) + ((long)feasible << 20) + Rnd.Next(1 << 20);
                order.Add(e);
            }
            order.Sort((x, y) => key[x].CompareTo(key[y]));
            foreach (EngAct e in order)
            {
                // Checked before each act so that a stop request ends the attempt promptly.
                if (Para.EndSchedule) return false;
                int slot = BestSlot(e, true);
                if (slot >= 0) Data.Place(e, slot);
                else Repair(e);
            }
            // Outside perfect mode the greedy result is final.
            if (!perfect) return true;
            // 优化：逐个移到代价更小的可行时间
            foreach (EngAct e in Targets)
            {
                if (e.Slot < 0) continue;
                int cur = e.Slot;
                // Unplaced first so that the act does not block its own current slot in CanPlace.
                Data.Unplace(e);
                int slot = BestSlot(e, false);
                // Moves only on a strict cost improvement; if no slot is feasible the act goes
                // back to cur, which was just freed.
                Data.Place(e, slot >= 0 && Cost(e, slot) < Cost(e, cur) ? slot : cur);
            }
            return true;
        }

        /// <summary>
        /// 可行时间中代价最小的，没有为-1
        /// </summary>
        private int BestSlot(EngAct e, bool jitter)
        {
            int best = -1;
            double bestCost = double.MaxValue;
            for (int s = 0; s < EngineData.SlotCount; s++)
            {
                if (!Data.CanPlace(e, s, true, true)) continue;
                // A jitter of up to 0.5 lets different seeds choose differently between slots
                // whose costs differ by less than that.
                double c = Cost(e, s) + (jitter ? Rnd.NextDouble() * 0.5 : 0);
                if (c < bestCost)
                {
                    bestCost = c;
                    best = s;
                }
            }
            return best;
        }

        /// <summary>
        /// 挡路的只有一个可移动的课时活动时，先挪开它，排入e，再把它放到别处；不成则还原
        /// </summary>
        private void Repair(EngAct e)
        {
            int tries = 0;
            // At most 50 candidate swaps are tried per act, which bounds the work.
            for (int s = 0; s < EngineData.SlotCount && tries < 50; s++)
            {
                // Slots that are disabled or illegal for e are skipped even when they are free.
                if (!Data.Enabled[s] || Data.RuleAt(e, s) == AbsRule.ILLEGALITY) continue;
                List<EngAct> blockers = Data.Occupants(e, s, true);
                // Only a single movable occupant can be shifted; two or more blockers, or one that
                // is not a target, rule the slot out.
                if (blockers.Count != 1 || !Movable.Contains(blockers[0])) continue;
                tries++;
                EngAct b = blockers[0];
                int old = b.Slot;
                Data.Unplace(b);
                if (Data.CanPlace(e, s, true, true))
                {
                    Data.Place(e, s);
                    int nb = BestSlot(b, true);
                    if (nb >= 0)
                    {
                        Data.Place(b, nb);
                        return;
                    }
                    // b found no other slot, so e leaves and b returns to its old slot below,
                    // which leaves the timetable as it was before this try.
                    Data.Unplace(e);
                }
                Data.Place(b, old);
            }
        }

        /// <summary>
        /// 软代价：优先的时间减分；同一课务同一天、教师一天课多则加分；教师课集中在半天、单双周相同则减分
        /// </summary>
        private double Cost(EngAct e, int slot)
        {
            // A preferred time (rule L) lowers the cost by 2.
            double c = Data.RuleAt(e, slot) == AbsRule.L ? -2 : 0;
            // A day spans 24 slots in this indexing and a half day spans 6, as used below.
            int day = slot / 24;
            foreach (EngAct x in e.Lesson.Acts)
            {
                if (x == e || x.Slot < 0) continue;
                // Each other placed act of the same lesson on that day adds 1, or 4 when
                // LsnFocusCountToMin is set; two such acts already on that day make the slot cost
                // 2, or 8.
                if (x.Slot / 24 == day) c += Para.LsnFocusCountToMin ? 4 : 1;
                // Slots exactly 7 days apart hold the same time in the adjacent week and take 1
                // off when SDWeeksCourseLike is set.
                if (Para.SDWeeksCourseLike && Math.Abs(x.Slot - slot) == 7 * 24) c -= 1;
            }
            if (Para.TchLsnFocusCountToMin || Para.TchLsnFocusCountAtHalfDayToMax)
                foreach (long t in e.Lesson.Teachers)
                {
                    List<EngAct>[] occ;
                    if (!Data.TeacherOcc.TryGetValue(t, out occ)) continue;
                    bool halfDay = false;
                    for (int s = day * 24; s < day * 24 + 24; s++)
                    {
                        // Slots where the teacher is free, or holds only e itself, are not
                        // counted.
                        if (occ[s] == null || occ[s].Count == 0 || occ[s].Count == 1 && occ[s][0] == e) continue;
                        if (Para.TchLsnFocusCountToMin) c += 0.5;
                        // A busy slot in the same 6-slot block as the candidate counts as the same
                        // half day.
                        if (s / 6 == slot / 6) halfDay = true;
                    }
                    // The half-day bonus is 1 per teacher, however many of that teacher's acts
                    // share the half day.
                    if (Para.TchLsnFocusCountAtHalfDayToMax && halfDay) c -= 1;
                }
            return c;
        }

        private int[] Snapshot()
        {
            var rt = new int[Targets.Count];
            for (int i = 0; i < rt.Length; i++) rt[i] = Targets[i].Slot;
            return rt;
        }

        private void Restore(int[] slots)
        {
            // Every target is unplaced first, so placing a snapshot never collides with the layout
            // it replaces.
            foreach (EngAct e in Targets) Data.Unplace(e);
            for (int i = 0; i < slots.Length; i++)
                if (slots[i] >= 0) Data.Place(Targets[i], slots[i]);
        }
    }
}
