/*
 * Converts the current solution into slot-indexed arrays that the scheduling engine edits in
 * memory. The constructor builds each squad lesson with merged per-slot rules, loads its
 * activities and pins grade fixed lessons. Only then does it place activities into the squad,
 * teacher and professional-room occupancy tables. Place and Unplace keep an activity's Slot, its
 * TimeValue and those tables in step, and bump Version for caches. Baseline records each
 * activity's time and lock state at load or at the last save, so IsChanged can find unsaved edits.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic.AI.Engine3A
{
    /// <summary>
    /// 一个规则来源（课务类别、课程、教师、教室、班级、年级课程、班级课务、规则组）及其各时间的规则
    /// </summary>
    internal class RuleSource
    {
        /// <summary>
        /// 课务类别的规则为null
        /// </summary>
        public ISlnEntity Entity;
        public AbsRule[] Rules;
    }

    /// <summary>
    /// 班级课务及其资源：班级、教师、教室（Rooms只含专业教室），Rule为各来源合成的规则
    /// </summary>
    internal class EngLesson
    {
        public EnVCSquadLesson Value;
        /// <summary>
        /// Rooms holds only professional classrooms, and only these enter RoomOcc and the clash
        /// checks; AllRooms keeps every classroom for rules and entity matching.
        /// </summary>
        public long[] Squads, Teachers, Rooms, AllRooms;
        /// <summary>
        /// For each slot, the strictest rule across Sources.
        /// </summary>
        public AbsRule[] Rule = new AbsRule[EngineData.SlotCount];
        public List<RuleSource> Sources = new List<RuleSource>();
        public List<EngAct> Acts = new List<EngAct>();
    }

    /// <summary>
    /// 课时活动，Slot为所占时间的序号（连堂另占Slot+1），-1为未排或时间无效
    /// </summary>
    internal class EngAct
    {
        public VcLsnAct Act;
        public EngLesson Lesson;
        public int Slot = -1;
    }

    /// <summary>
    /// 当前方案的排课数据：从各客户端管理器载入的课时活动、占用表、规则与基准（上次载入或保存时的状态）
    /// </summary>
    internal class EngineData
    {
        /// <summary>
        /// 24 slots per Day value, which Index lays out as 4 sections of 6 orders each.
        /// </summary>
        public const int SlotCount = 14 * 24;

        public readonly VcSolution Sln;
        public readonly IDataProviderBaseData Bd;
        public readonly IDataProviderLesson Provider;
        public readonly bool[] Enabled = new bool[SlotCount];
        public readonly bool[] DblStart = new bool[SlotCount];
        public readonly List<EngAct> Acts = new List<EngAct>();
        public readonly Dictionary<long, EngAct> ById = new Dictionary<long, EngAct>();
        public readonly Dictionary<long, EngLesson> Lessons = new Dictionary<long, EngLesson>();
        /// <summary>
        /// Maps a squad, teacher or room id to per-slot activity lists, created on demand by At; an
        /// activity appears in every slot it covers.
        /// </summary>
        public readonly Dictionary<long, List<EngAct>[]> SquadOcc = new Dictionary<long, List<EngAct>[]>();
        public readonly Dictionary<long, List<EngAct>[]> TeacherOcc = new Dictionary<long, List<EngAct>[]>();
        public readonly Dictionary<long, List<EngAct>[]> RoomOcc = new Dictionary<long, List<EngAct>[]>();
        /// <summary>
        /// Keyed by activity AutoId, holding TimeValue and IsLocked.
        /// </summary>
        private Dictionary<long, KeyValue<int, bool>> Baseline = new Dictionary<long, KeyValue<int, bool>>();
        /// <summary>
        /// 每次改动加一，供缓存判断
        /// </summary>
        public int Version;

        public EngineData(VCClientBizLogicImpl m)
        {
            Sln = new VcSolution(m.NowSolution);
            Bd = m.BaseDataMng.BaseDataProvider;
            Provider = m.LessonMng.LessonProvider;
            // Only times the solution defines are enabled; CanPlace rejects all others.
            foreach (VcTime t in Sln.EachTime()) Enabled[Index(t)] = true;
            IList<VcTime> starts = m.RuleValueMng.GetDoubleLessonStartTime(m.NowSolution);
            // With no configured start times, every slot may start a double lesson.
            for (int i = 0; i < SlotCount; i++) DblStart[i] = starts.Count == 0;
            foreach (VcTime t in starts)
                if (Index(t) >= 0) DblStart[Index(t)] = true;

            var groupsOf = new Dictionary<string, List<EnVCRuleGroup>>();
            foreach (EnVCRuleGroup g in m.RuleGroupMng.ListRuleGroup())
                foreach (EnVCRuleGroupMember mem in m.RuleGroupMng.GetMembers(g))
                {
                    // This key must match the one BuildLesson builds from ety.GetType().Name, so
                    // MemberTypeName has to equal the entity's class name for the group to be
                    // found.
                    string key = mem.MemberTypeName + ":" + mem.MemberId;
                    if (!groupsOf.ContainsKey(key)) groupsOf.Add(key, new List<EnVCRuleGroup>());
                    groupsOf[key].Add(g);
                }
            // Shared by all lessons, so each entity's rules are fetched once and the same array is
            // reused by every lesson that involves that entity.
            var ruleCache = new Dictionary<string, AbsRule[]>();
            foreach (EnVCSquadLesson lsn in m.LessonMng.ListSquadLesson())
                Lessons[lsn.AutoId] = BuildLesson(m, lsn, groupsOf, ruleCache);

            foreach (EnVCLessonAct a in m.LessonMng.ListSquadLessonAct())
            {
                EngLesson lsn;
                // Activities of an unknown squad lesson are dropped entirely: they get no EngAct
                // and no baseline entry.
                if (!Lessons.TryGetValue(a.SquadLessonId, out lsn)) continue;
                var e = new EngAct { Act = new VcLsnAct(Provider, a), Lesson = lsn };
                Acts.Add(e);
                ById[a.AutoId] = e;
                lsn.Acts.Add(e);
                // Recorded before ApplyFixedLessons, so an activity whose time is overwritten
                // there already differs from its baseline.
                Baseline[a.AutoId] = new KeyValue<int, bool>(a.TimeValue, a.IsLocked);
            }
            // Must run before placement so that fixed times and rank 0 are in effect.
            ApplyFixedLessons(m);

            // 载入的占用：固定的先、锁定的次之；班级已有课的时间上不再排入（该课时视为未排）
            var order = new List<EngAct>(Acts);
            // AutoId breaks ties, so the same activity wins a squad conflict every time. Placement
            // is non-strict: only squads are checked, so teacher or room clashes can be loaded and
            // later reported.
            order.Sort((x, y) => Rank(x) != Rank(y) ? Rank(x) - Rank(y) : x.Act.AutoId.CompareTo(y.Act.AutoId));
            foreach (EngAct e in order)
            {
                int slot = Index(new VcTime(e.Act.TimeValue));
                // A rejected activity keeps Slot -1 but also keeps its loaded TimeValue, since
                // AddOcc is skipped and Unplace is not called.
                if (CanPlace(e, slot, false, false)) AddOcc(e, slot);
            }
        }

        private static int Rank(EngAct e) => e.Act.IsFixed ? 0 : e.Act.IsLocked ? 1 : 2;

        /// <summary>
        /// Builds the lesson's resources and rule sources in a fixed order: lesson kind, course,
        /// teachers, all classrooms, squads, grade lesson, the squad lesson itself, then the rule
        /// groups that any of these belong to.
        /// </summary>
        private EngLesson BuildLesson(VCClientBizLogicImpl m, EnVCSquadLesson lsn, Dictionary<string, List<EnVCRuleGroup>> groupsOf, Dictionary<string, AbsRule[]> ruleCache)
        {
            var L = new EngLesson { Value = lsn };
            L.Squads = new List<long>(lsn.EachSquadId()).ToArray();
            L.Teachers = new List<long>(lsn.EachTeacherId()).ToArray();
            L.AllRooms = new List<long>(lsn.EachClassroomId()).ToArray();
            var rooms = new List<long>();
            foreach (long id in L.AllRooms)
            {
                EnVCClassroom room = Bd.TryGetClassroom(id);
                // Missing classrooms and non-professional ones stay out of Rooms but remain in
                // AllRooms.
                if (room != null && room.TheType == ClassroomType.ProfessionalClassroom) rooms.Add(id);
            }
            L.Rooms = rooms.ToArray();

            var kindRule = new AbsRule[SlotCount];
            foreach (VcTimeValue<AbsRule> tv in m.RuleValueMng.GetLessonKindRule(lsn.LessonKind))
                if (Index(tv.Time) >= 0) kindRule[Index(tv.Time)] = tv.Value;
            L.Sources.Add(new RuleSource { Rules = kindRule });

            var entities = new List<ISlnEntity>();
            entities.Add(Bd.TryGetCourse(lsn.CourseId));
            foreach (long id in L.Teachers) entities.Add(Bd.TryGetTeacher(id));
            foreach (long id in L.AllRooms) entities.Add(Bd.TryGetClassroom(id));
            foreach (long id in L.Squads) entities.Add(Bd.TryGetSquad(id));
            // A GradeLessonId of 0 adds no grade lesson.
            if (lsn.GradeLessonId != 0) entities.Add(Provider.TryGetGradeLesson(lsn.GradeLessonId));
            entities.Add(lsn);
            var groups = new List<ISlnEntity>();
            foreach (ISlnEntity ety in entities)
            {
                List<EnVCRuleGroup> gs;
                // Failed lookups leave null entries, which match no group; each group is added
                // only once, even when several entities belong to it.
                if (ety != null && groupsOf.TryGetValue(ety.GetType().Name + ":" + ety.AutoId, out gs))
                    foreach (EnVCRuleGroup g in gs)
                        if (!groups.Contains(g)) groups.Add(g);
            }
            entities.AddRange(groups);
            foreach (ISlnEntity ety in entities)
            {
                // Nulls from failed lookups contribute no source.
                if (ety == null) continue;
                string key = ety.GetType().Name + ":" + ety.AutoId;
                AbsRule[] rules;
                if (!ruleCache.TryGetValue(key, out rules))
                {
                    rules = new AbsRule[SlotCount];
                    foreach (VcTimeValue<AbsRule> tv in m.RuleValueMng.GetEntityRule(ety))
                        if (Index(tv.Time) >= 0) rules[Index(tv.Time)] = tv.Value;
                    ruleCache.Add(key, rules);
                }
                // Every source, including the shared cached arrays, feeds the merge that follows.
                // For example, a kind rule that permits a slot and a teacher rule that forbids it
                // merge to the forbidding rule, because it has the higher enum value.
                L.Sources.Add(new RuleSource { Entity = ety, Rules = rules });
            }
            // 合成：禁排优先，其次优先、可排，都没有为无课安排（枚举值恰按此次序）
            foreach (RuleSource src in L.Sources)
                for (int i = 0; i < SlotCount; i++)
                    if (src.Rules[i] > L.Rule[i]) L.Rule[i] = src.Rules[i];
            return L;
        }

        /// <summary>
        /// 年级固定课：按AutoId次序与该年级课程各班级课务的课时配对（连堂对连堂），配上的固定在其时间
        /// </summary>
        private void ApplyFixedLessons(VCClientBizLogicImpl m)
        {
            // Fixed entries with TimeValue 0 are ignored; the rest are grouped by grade lesson.
            var fixedOf = new Dictionary<long, List<EnVCGradeFixedLsnAct>>();
            foreach (EnVCGrade grade in Bd.EachGrade())
                foreach (EnVCGradeFixedLsnAct f in m.LessonMng.GetGradeFixedLesson(grade))
                {
                    if (f.TimeValue == 0) continue;
                    if (!fixedOf.ContainsKey(f.GradeLessonId)) fixedOf.Add(f.GradeLessonId, new List<EnVCGradeFixedLsnAct>());
                    fixedOf[f.GradeLessonId].Add(f);
                }
            foreach (EngLesson L in Lessons.Values)
            {
                List<EnVCGradeFixedLsnAct> fixeds;
                // Lessons outside a grade lesson, or whose grade lesson has no fixed entries, are
                // left alone.
                if (L.Value.GradeLessonId == 0 || !fixedOf.TryGetValue(L.Value.GradeLessonId, out fixeds)) continue;
                // Sorting both lists by AutoId makes the pairing repeatable; every squad lesson of
                // the grade lesson is paired against the same fixed list independently.
                fixeds.Sort((x, y) => x.AutoId.CompareTo(y.AutoId));
                var acts = new List<EngAct>(L.Acts);
                acts.Sort((x, y) => x.Act.AutoId.CompareTo(y.Act.AutoId));
                foreach (EnVCGradeFixedLsnAct f in fixeds)
                {
                    // Example: fixed entries [single at A, double at B] and activities [single1,
                    // single2, double1] give single1 at A and double1 at B, and single2 stays
                    // free. Fixed entries with no matching activity are skipped.
                    EngAct e = acts.Find(x => x.Act.IsDblLessonAct == f.IsDblLessonAct);
                    if (e == null) continue;
                    acts.Remove(e);
                    e.Act.IsFixed = true;
                    e.Act.TimeValue = f.TimeValue;
                }
            }
        }

        #region 时间序号
        public static int Index(VcTime t)
        {
            // Example: Day 1, Section 2, SectionsOrder 3 gives 24 + 12 + 2 = 38; a disabled time
            // gives -1.
            return t.Enabled ? t.Day * 24 + (int)t.Section * 6 + t.SectionsOrder - 1 : -1;
        }

        public static int TimeValueOf(int slot)
        {
            // Reverses the layout of Index: slot 38 gives 1×100 + 2×10 + 2 + 1 = 123.
            return slot / 24 * 100 + slot % 24 / 6 * 10 + slot % 6 + 1;
        }

        public static VcTime TimeOf(int slot) => new VcTime(TimeValueOf(slot));

        /// <summary>
        /// 同一天同一节的下一次序，没有为-1
        /// </summary>
        public static int Next(int slot) => slot % 6 < 5 ? slot + 1 : -1;

        /// <summary>
        /// 课时活动放在slot时所占的时间（连堂两个）
        /// </summary>
        public static int[] SlotsOf(EngAct e, int slot)
        {
            // A negative slot gives no slots, so an unplaced activity touches no table. For a
            // double lesson at the last order, Next gives -1, which Occupants and RuleAt skip.
            if (slot < 0) return new int[0];
            return e.Act.IsDblLessonAct ? new[] { slot, Next(slot) } : new[] { slot };
        }
        #endregion

        #region 占用
        /// <summary>
        /// Without create, a missing id or slot yields null; with create, the array and the list
        /// are made on demand.
        /// </summary>
        private static List<EngAct> At(Dictionary<long, List<EngAct>[]> occ, long id, int slot, bool create)
        {
            List<EngAct>[] arr;
            if (!occ.TryGetValue(id, out arr))
            {
                if (!create) return null;
                occ.Add(id, arr = new List<EngAct>[SlotCount]);
            }
            if (arr[slot] == null && create) arr[slot] = new List<EngAct>();
            return arr[slot];
        }

        private void AddOcc(EngAct e, int slot)
        {
            // TimeValue is left alone here, which the constructor relies on to keep the loaded
            // value; Place sets it afterwards.
            e.Slot = slot;
            foreach (int s in SlotsOf(e, slot))
            {
                foreach (long id in e.Lesson.Squads) At(SquadOcc, id, s, true).Add(e);
                foreach (long id in e.Lesson.Teachers) At(TeacherOcc, id, s, true).Add(e);
                foreach (long id in e.Lesson.Rooms) At(RoomOcc, id, s, true).Add(e);
            }
            Version++;
        }

        public void Place(EngAct e, int slot)
        {
            // Unplacing first keeps an activity from sitting in two slots at once.
            Unplace(e);
            AddOcc(e, slot);
            e.Act.TimeValue = TimeValueOf(slot);
        }

        /// <summary>
        /// 取消安排，TimeValue为0
        /// </summary>
        public void Unplace(EngAct e)
        {
            // With Slot -1, SlotsOf is empty, so only Slot, TimeValue and Version change.
            foreach (int s in SlotsOf(e, e.Slot))
            {
                foreach (long id in e.Lesson.Squads) At(SquadOcc, id, s, true).Remove(e);
                foreach (long id in e.Lesson.Teachers) At(TeacherOcc, id, s, true).Remove(e);
                foreach (long id in e.Lesson.Rooms) At(RoomOcc, id, s, true).Remove(e);
            }
            e.Slot = -1;
            e.Act.TimeValue = 0;
            Version++;
        }

        /// <summary>
        /// 在slot（连堂含下一节）上占用e的任一班级（及教师、专业教室）的其它课时活动
        /// </summary>
        public List<EngAct> Occupants(EngAct e, int slot, bool people)
        {
            // Leaves out e itself and lists each occupant once; with people false only squads are
            // checked.
            var rt = new List<EngAct>();
            foreach (int s in SlotsOf(e, slot))
            {
                if (s < 0) continue;
                Collect(rt, SquadOcc, e.Lesson.Squads, s, e);
                if (!people) continue;
                Collect(rt, TeacherOcc, e.Lesson.Teachers, s, e);
                Collect(rt, RoomOcc, e.Lesson.Rooms, s, e);
            }
            return rt;
        }

        private static void Collect(List<EngAct> rt, Dictionary<long, List<EngAct>[]> occ, long[] ids, int slot, EngAct self)
        {
            foreach (long id in ids)
            {
                List<EngAct> list = At(occ, id, slot, false);
                if (list != null)
                    foreach (EngAct x in list)
                        if (x != self && !rt.Contains(x)) rt.Add(x);
            }
        }

        /// <summary>
        /// e可否放在slot：时间启用（连堂的两节都启用）、班级无课；strict时连堂须可在此开始、
        /// 教师与专业教室也无课；rules时合成规则不是禁排
        /// </summary>
        public bool CanPlace(EngAct e, int slot, bool strict, bool rules)
        {
            if (slot < 0 || !Enabled[slot]) return false;
            // The rule on where a double lesson may start applies only when strict is set.
            if (e.Act.IsDblLessonAct && (Next(slot) < 0 || !Enabled[Next(slot)] || strict && !DblStart[slot])) return false;
            if (rules && RuleAt(e, slot) == AbsRule.ILLEGALITY) return false;
            // strict widens the occupancy check to teachers and professional rooms.
            return Occupants(e, slot, strict).Count == 0;
        }

        /// <summary>
        /// e放在slot时的合成规则（连堂取两节中较严的）
        /// </summary>
        public AbsRule RuleAt(EngAct e, int slot)
        {
            // Higher enum values are stricter, so the maximum over both slots is kept.
            AbsRule rt = AbsRule.无课安排;
            foreach (int s in SlotsOf(e, slot))
                if (s >= 0 && e.Lesson.Rule[s] > rt) rt = e.Lesson.Rule[s];
            return rt;
        }

        /// <summary>
        /// e所占时间（onlySlot≥0时只看这一时间）上，ids中有教师（或专业教室）同时另有课
        /// </summary>
        public bool HasClash(EngAct e, Dictionary<long, List<EngAct>[]> occ, long[] ids, int onlySlot = -1)
        {
            // Each list includes e itself, so only a count above one means another activity shares
            // the teacher or room.
            foreach (int s in SlotsOf(e, e.Slot))
                if (onlySlot < 0 || s == onlySlot)
                    foreach (long id in ids)
                    {
                        List<EngAct> list = At(occ, id, s, false);
                        if (list != null && list.Count > 1) return true;
                    }
            return false;
        }
        #endregion

        #region 失败、修改与基准
        public VcFailLsnActContainer BuildFailContainer()
        {
            var rt = new VcFailLsnActContainer();
            foreach (EngAct e in Acts)
            {
                // A teacher clash is reported before a room clash and before rules, so an activity
                // with both clashes shows only the teacher clash.
                if (e.Slot < 0) rt.TimeIsVoidActList.Add(e.Act);
                else if (HasClash(e, TeacherOcc, e.Lesson.Teachers)) rt.TchClashActList.Add(e.Act);
                else if (HasClash(e, RoomOcc, e.Lesson.Rooms)) rt.ClsrmClashActList.Add(e.Act);
                else if (RuleAt(e, e.Slot) == AbsRule.ILLEGALITY) rt.EstopActList.Add(e.Act);
            }
            return rt;
        }

        public bool IsChanged(EngAct e)
        {
            // Every loaded activity got a baseline entry alongside its EngAct, so this lookup
            // finds it.
            KeyValue<int, bool> b = Baseline[e.Act.AutoId];
            return b.Key != e.Act.TimeValue || b.Value != e.Act.IsLocked;
        }

        public void ResetBaseline()
        {
            // Bumping Version makes caches keyed on it rebuild.
            foreach (EngAct e in Acts) Baseline[e.Act.AutoId] = new KeyValue<int, bool>(e.Act.TimeValue, e.Act.IsLocked);
            Version++;
        }

        /// <summary>
        /// 重新载入后重做未保存的改动：锁定状态照旧，时间仍可用（启用且班级无课）的放回，否则为未排
        /// </summary>
        public void Reapply(IList<EnVCLessonAct> edits)
        {
            var list = new List<KeyValue<EngAct, int>>();
            foreach (EnVCLessonAct a in edits)
            {
                EngAct e;
                // Unknown and fixed activities keep their freshly loaded state.
                if (!ById.TryGetValue(a.AutoId, out e) || e.Act.IsFixed) continue;
                e.Act.IsLocked = a.IsLocked;
                Unplace(e);
                list.Add(new KeyValue<EngAct, int>(e, a.TimeValue));
            }
            // All edited activities are unplaced in a first pass so their old slots are free;
            // otherwise an edit moving into another edited activity's former slot would be
            // refused.
            foreach (KeyValue<EngAct, int> kv in list)
            {
                int slot = Index(new VcTime(kv.Value));
                // Only the squad is checked; when the time fails, the activity stays unplaced with
                // TimeValue 0.
                if (CanPlace(kv.Key, slot, false, false)) Place(kv.Key, slot);
            }
        }
        #endregion
    }
}
