/*
 * Keeps one EngineData snapshot and answers every schedule, rule and clash query from it. All
 * access goes through the Data property. It rebuilds the snapshot once a module message has marked
 * it dirty, and replays unsaved edits unless they are to be dropped. Drags and locks change
 * activities in memory only; Save writes the difference from the baseline back and resets it.
 * GetFailedActList is cached against the snapshot's Version, and Schedule hands the snapshot to
 * Scheduler while reloads are held off.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic.AI.Engine3A
{
    /// <summary>
    /// 排课引擎：在当前方案的各客户端管理器之上排课、拖动、锁定，保存时写回课时活动的时间与锁定状态。
    /// 收到模块消息只标记数据过期，到下一次公开调用时才重新载入（保留未保存的改动，方案时间变更时除外）
    /// </summary>
    public class EngineImpl3A : IVcEngine
    {
        private readonly VCClientBizLogicImpl ThisModule;
        private EngineData _Data;
        /// <summary>
        /// Dirty is set by module messages, DropEdits discards unsaved edits on the next reload,
        /// Running holds reloads off during Schedule, and Closed stops them for good.
        /// </summary>
        private bool Dirty, DropEdits, Running, Closed;
        /// <summary>
        /// Set only during Schedule, so Close can reach the parameters of the run in progress.
        /// </summary>
        private VcSchedulePara RunningPara;
        private VcFailLsnActContainer FailCache;
        /// <summary>
        /// -1 forces the next GetFailedActList to rebuild.
        /// </summary>
        private int FailVersion = -1;

        /// <summary>
        /// 构造时即载入，不发界面消息
        /// </summary>
        public EngineImpl3A(VCClientBizLogicImpl thisModule)
        {
            ThisModule = thisModule;
            _Data = new EngineData(thisModule);
        }

        private EngineData Data
        {
            get
            {
                // 排课进行中（界面在进度事件里刷新）不重新载入
                if (Dirty && !Running && !Closed)
                {
                    // Edits are copied from the old snapshot before it is replaced.
                    IList<VcLsnAct> edits = DropEdits ? null : GetModifiedActs(_Data);
                    _Data = new EngineData(ThisModule);
                    if (edits != null) _Data.Reapply(new List<EnVCLessonAct>(edits));
                    Dirty = DropEdits = false;
                    FailVersion = -1;
                }
                return _Data;
            }
        }

        private void Notify(Message_UI message)
        {
            // Without a UI attached, no message is sent.
            ThisModule.UI?.UIMessageHandler(message, null);
        }

        private EngAct Find(VcLsnAct act)
        {
            EngAct e;
            // Reading Data here may trigger a reload; a null or unknown activity gives null.
            return act != null && Data.ById.TryGetValue(act.AutoId, out e) ? e : null;
        }

        /// <summary>
        /// EnVCSquadLesson的班级最多6个
        /// </summary>
        public int MaxLsnSquadCombina => 6;

        #region 保存、取消
        public bool IsModified
        {
            get
            {
                // Read once so the loop and IsChanged use the same snapshot.
                EngineData data = Data;
                foreach (EngAct e in data.Acts)
                    if (data.IsChanged(e)) return true;
                return false;
            }
        }

        private static IList<VcLsnAct> GetModifiedActs(EngineData data)
        {
            var rt = new List<VcLsnAct>();
            foreach (EngAct e in data.Acts)
                if (data.IsChanged(e)) rt.Add(new VcLsnAct(data.Provider, e.Act) { IsFixed = e.Act.IsFixed });
            return rt;
        }

        /// <summary>
        /// 与上次载入或保存时不同的课时活动（副本）
        /// </summary>
        public IList<VcLsnAct> GetModifiedActs() => GetModifiedActs(Data);

        public ValueText<bool> Save()
        {
            IList<VcLsnAct> acts = GetModifiedActs();
            // With nothing changed, success is returned without calling the lesson manager.
            if (acts.Count == 0) return new ValueText<bool>(true);
            var values = new List<EnVCLessonAct>();
            foreach (VcLsnAct a in acts)
                values.Add(new EnVCLessonAct { AutoId = a.AutoId, SolutionId = ThisModule.NowSolution.AutoId, SquadLessonId = a.SquadLessonId, TimeValue = a.TimeValue, IsLocked = a.IsLocked, IsDblLessonAct = a.IsDblLessonAct });
            ValueText<bool> rt = ThisModule.LessonMng.ModifyLessonActStateAndTime(values);
            // On failure the baseline stays, so the edits still count as modified and can be saved
            // again.
            if (rt.Value)
            {
                Data.ResetBaseline();
                Notify(Message_UI.ScheduleIsModifiedChanged);
            }
            return rt;
        }

        /// <summary>
        /// 放弃未保存的改动，恢复为管理器中的（上次保存的）课表
        /// </summary>
        public void Cancel()
        {
            Dirty = DropEdits = true;
            // Reading Data performs the reload at once and throws away unsaved edits; during a run
            // or after Close the reload is postponed or skipped.
            EngineData unused = Data;
            Notify(Message_UI.ScheduleChanged);
        }
        #endregion

        #region 分组与成员
        private static int CompareSequence(string a, string b)
        {
            long x, y;
            // The comparison is numeric when both strings parse, so "2" sorts before "10";
            // otherwise it uses ordinal string order.
            if (long.TryParse(a, out x) && long.TryParse(b, out y)) return x.CompareTo(y);
            return string.CompareOrdinal(a, b);
        }

        private static void SortBySequence<T>(List<T> list) where T : IViewEntity
        {
            list.Sort((x, y) => CompareSequence(x.Sequence, y.Sequence));
        }

        private List<EnVCGrade> ListGrades()
        {
            var grades = new List<EnVCGrade>(Data.Bd.EachGrade());
            // Sorted before the placeholder is appended, so the no-grade bucket always comes last.
            SortBySequence(grades);
            foreach (EnVCSquad s in Data.Bd.EachSquad())
                if (Data.Bd.TryGetGrade(s.GradeId) == null)
                {
                    // Added once, when any squad points at a grade that cannot be found.
                    grades.Add(new EnVCGrade { SolutionId = ThisModule.NowSolution.AutoId, Name = "未分年级" });
                    break;
                }
            return grades;
        }

        private List<EnVCSquad> SquadsOf(EnVCGrade grade)
        {
            var rt = new List<EnVCSquad>();
            foreach (EnVCSquad s in Data.Bd.EachSquad())
                if (grade.AutoId == 0 ? Data.Bd.TryGetGrade(s.GradeId) == null : s.GradeId == grade.AutoId) rt.Add(s);
            SortBySequence(rt);
            return rt;
        }

        /// <summary>
        /// 年级（及AutoId为0的未分年级）、教师、课程、场地，然后是规则组（班级课务组除外）
        /// </summary>
        public IList<ViewEntity> ListGroup()
        {
            var rt = new List<ViewEntity>();
            foreach (EnVCGrade g in ListGrades()) rt.Add(ViewBuilder.GetViewEntity(Data.Bd, g));
            string[] types = { typeof(EnVCTeacher).Name, typeof(EnVCCourse).Name, typeof(EnVCClassroom).Name };
            string[] names = { "教师", "课程", "场地" };
            for (int i = 0; i < types.Length; i++)
                rt.Add(ViewBuilder.GetViewEntity(Data.Bd, new EnVCRuleGroup { AutoId = -1 - i, SolutionId = ThisModule.NowSolution.AutoId, EntityTypeName = types[i], Name = names[i], TheTypeText = "全部" }));
            foreach (EnVCRuleGroup g in ThisModule.RuleGroupMng.ListRuleGroup())
                if (g.EntityTypeName != typeof(EnVCSquadLesson).Name) rt.Add(ViewBuilder.GetViewEntity(Data.Bd, g));
            return rt;
        }

        /// <summary>
        /// 组的成员，Value是基本数据中的实体本身；不认识的组为空表
        /// </summary>
        public IList<ViewEntity> ListMember(ViewEntity group)
        {
            var members = new List<IViewEntity>();
            IDataProviderBaseData bd = Data.Bd;
            if (group != null && group.Value is EnVCGrade)
                foreach (EnVCSquad s in SquadsOf((EnVCGrade)group.Value)) members.Add(s);
            else if (group != null && group.Value is EnVCRuleGroup)
            {
                var g = (EnVCRuleGroup)group.Value;
                // A group with AutoId ≤ 0 takes every entity of its EntityTypeName; each loop adds
                // an entity only when the type matches.
                if (g.AutoId <= 0)
                {
                    foreach (EnVCTeacher x in bd.EachTeacher()) if (g.EntityTypeName == typeof(EnVCTeacher).Name) members.Add(x);
                    foreach (EnVCCourse x in bd.EachCourse()) if (g.EntityTypeName == typeof(EnVCCourse).Name) members.Add(x);
                    foreach (EnVCClassroom x in bd.EachClassroom()) if (g.EntityTypeName == typeof(EnVCClassroom).Name) members.Add(x);
                }
                else
                    foreach (EnVCRuleGroupMember m in ThisModule.RuleGroupMng.GetMembers(g))
                    {
                        // Members are resolved by type name; unknown types and missing entities
                        // give null and are dropped.
                        IViewEntity x = m.MemberTypeName == typeof(EnVCSquad).Name ? bd.TryGetSquad(m.MemberId)
                            : m.MemberTypeName == typeof(EnVCTeacher).Name ? bd.TryGetTeacher(m.MemberId)
                            : m.MemberTypeName == typeof(EnVCCourse).Name ? bd.TryGetCourse(m.MemberId)
                            : m.MemberTypeName == typeof(EnVCClassroom).Name ? (IViewEntity)bd.TryGetClassroom(m.MemberId) : null;
                        if (x != null) members.Add(x);
                    }
            }
            // Grade squads and group members alike are ordered by Sequence.
            SortBySequence(members);
            var rt = new List<ViewEntity>();
            foreach (IViewEntity x in members) rt.Add(ViewBuilder.GetViewEntity(bd, x));
            return rt;
        }

        /// <summary>
        /// 每个年级（及未分年级）一组，每个班级只出现一次
        /// </summary>
        public IList<Bag_GroupMember> ListGroupMember()
        {
            var rt = new List<Bag_GroupMember>();
            foreach (EnVCGrade g in ListGrades())
                rt.Add(new Bag_GroupMember { Group = ViewBuilder.GetViewEntity(Data.Bd, g), SquadList = SquadsOf(g) });
            return rt;
        }
        #endregion

        #region 课表
        /// <summary>
        /// 实体是否用到课务：班级、教师、教室、课程、班级课务
        /// </summary>
        private static bool Involves(EngLesson L, ISlnEntity entity)
        {
            // Classrooms are matched against AllRooms, so non-professional rooms are also linked
            // to the lesson.
            if (entity is EnVCSquad) return Array.IndexOf(L.Squads, entity.AutoId) >= 0;
            if (entity is EnVCTeacher) return Array.IndexOf(L.Teachers, entity.AutoId) >= 0;
            if (entity is EnVCClassroom) return Array.IndexOf(L.AllRooms, entity.AutoId) >= 0;
            if (entity is EnVCCourse) return L.Value.CourseId == entity.AutoId;
            if (entity is EnVCSquadLesson) return L.Value.AutoId == entity.AutoId;
            return false;
        }

        /// <summary>
        /// 基本数据中按AutoId找到的实体，找不到为null
        /// </summary>
        private ISlnEntity Resolve(ISlnEntity entity)
        {
            IDataProviderBaseData bd = Data.Bd;
            if (entity is EnVCSquad) return bd.TryGetSquad(entity.AutoId);
            if (entity is EnVCTeacher) return bd.TryGetTeacher(entity.AutoId);
            if (entity is EnVCClassroom) return bd.TryGetClassroom(entity.AutoId);
            if (entity is EnVCCourse) return bd.TryGetCourse(entity.AutoId);
            // Squad lessons and other types give null, so GetScheduleBag returns null for them.
            return null;
        }

        private List<EngAct> ActsOf(ISlnEntity entity)
        {
            var rt = new List<EngAct>();
            foreach (EngAct e in Data.Acts)
                if (Involves(e.Lesson, entity)) rt.Add(e);
            return rt;
        }

        public IList<EnVCSquadLesson> ListSquadLesson(ISlnEntity entity)
        {
            var rt = new List<EnVCSquadLesson>();
            foreach (EngLesson L in Data.Lessons.Values)
                if (Involves(L, entity)) rt.Add(L.Value);
            return rt;
        }

        /// <summary>
        /// 班级课表，连堂在两个时间上都有；班级不存在为null
        /// </summary>
        public Bag_SquadSchedule GetScheduleBag_Squad(EnVCSquad squad)
        {
            var found = (EnVCSquad)Resolve(squad);
            if (found == null) return null;
            var bag = new Bag_SquadSchedule { Squad = found, ActMatrix = new VcTimeValueMatrix<VcLsnAct>(), UnScheduledActs = new List<VcLsnAct>() };
            Fill(bag, found);
            foreach (VcLsnAct a in bag.ActList)
            {
                // Every activity in ActList came from Data.Acts, so it is present in ById.
                EngAct e = Data.ById[a.AutoId];
                // Unplaced activities get no matrix cell, and a double lesson fills both of its
                // times. When two activities share a time, the later one overwrites the cell.
                if (e.Slot < 0) bag.UnScheduledActs.Add(a);
                foreach (int s in EngineData.SlotsOf(e, e.Slot)) bag.ActMatrix[EngineData.TimeOf(s)] = a;
            }
            return bag;
        }

        private void Fill(Bag_Schedule<ISlnEntity> bag, ISlnEntity entity)
        {
            bag.Entity = entity;
            bag.Schedule = new VcTimeValueMatrix<IList<VcLsnAct>>();
            bag.ActList = new List<VcLsnAct>();
            bag.LessonList = ListSquadLesson(entity);
            foreach (EngAct e in ActsOf(entity))
            {
                // ActList and Schedule hold the engine's own VcLsnAct objects rather than copies.
                bag.ActList.Add(e.Act);
                foreach (int s in EngineData.SlotsOf(e, e.Slot))
                {
                    VcTime t = EngineData.TimeOf(s);
                    // Lists are created on first use; times without activities stay null.
                    if (bag.Schedule[t] == null) bag.Schedule[t] = new List<VcLsnAct>();
                    bag.Schedule[t].Add(e.Act);
                }
            }
        }

        /// <summary>
        /// 班级、教师、课程、教室的课表，一个时间可有多个课时活动；实体不存在为null
        /// </summary>
        public Bag_Schedule<ISlnEntity> GetScheduleBag(ISlnEntity entity)
        {
            // Squads get the squad-specific bag, which also carries ActMatrix and UnScheduledActs.
            if (entity is EnVCSquad) return GetScheduleBag_Squad((EnVCSquad)entity);
            ISlnEntity found = Resolve(entity);
            if (found == null) return null;
            var bag = new Bag_Schedule<ISlnEntity>();
            Fill(bag, found);
            return bag;
        }

        public IList<VcLsnAct> GetLockedActs()
        {
            var rt = new List<EngAct>();
            foreach (EngAct e in Data.Acts)
                if (e.Act.IsLocked) rt.Add(e);
            rt.Sort((x, y) =>
            {
                // Ordered by first squad id, then by time; activities without squads sort as squad
                // 0.
                long sx = x.Lesson.Squads.Length > 0 ? x.Lesson.Squads[0] : 0, sy = y.Lesson.Squads.Length > 0 ? y.Lesson.Squads[0] : 0;
                return sx != sy ? sx.CompareTo(sy) : x.Act.TimeValue.CompareTo(y.Act.TimeValue);
            });
            // Returns the engine's own VcLsnAct objects, not copies.
            return rt.ConvertAll(x => x.Act);
        }
        #endregion

        #region 规则、冲突
        /// <summary>
        /// 课时活动所在时间上设有规则的各来源；未排的为空表
        /// </summary>
        public IList<VcLsnActRuleSourceItem> ListRuleSource(VcLsnAct act)
        {
            var rt = new List<VcLsnActRuleSourceItem>();
            EngAct e = Find(act);
            if (e == null) return rt;
            // Unplaced activities give no slots; each slot of a double lesson is reported
            // separately, with its own time.
            foreach (int s in EngineData.SlotsOf(e, e.Slot))
                foreach (RuleSource src in e.Lesson.Sources)
                {
                    if (src.Rules[s] == AbsRule.无课安排) continue;
                    ViewEntity view = src.Entity == null ? null : ViewBuilder.GetViewEntity(Data.Bd, src.Entity);
                    rt.Add(new VcLsnActRuleSourceItem
                    {
                        Source = src.Entity,
                        Time = EngineData.TimeOf(s),
                        Rule = src.Rules[s],
                        SourceTypeText = view == null ? "课务类别" : view.TheTypeText,
                        SourceName = view == null ? e.Lesson.Value.LessonKind.GetDescription() : view.Name,
                        RuleText = src.Rules[s].GetDescription()
                    });
                }
            return rt;
        }

        /// <summary>
        /// 同时占用同一教师或专业教室的其它课时活动
        /// </summary>
        public IList<VcLsnActClashSourceItem> ListClashSource(VcLsnAct act)
        {
            var rt = new List<VcLsnActClashSourceItem>();
            EngAct e = Find(act);
            if (e == null) return rt;
            foreach (int s in EngineData.SlotsOf(e, e.Slot))
            {
                // Each slot of a double lesson is checked, so one clashing partner may appear once
                // for every slot it shares.
                AddClash(rt, e, s, Data.TeacherOcc, e.Lesson.Teachers, "教师冲突");
                AddClash(rt, e, s, Data.RoomOcc, e.Lesson.Rooms, "场地冲突");
            }
            return rt;
        }

        private void AddClash(List<VcLsnActClashSourceItem> rt, EngAct e, int slot, Dictionary<long, List<EngAct>[]> occ, long[] ids, string kind)
        {
            foreach (long id in ids)
                foreach (EngAct x in occ[id][slot])
                {
                    // The activity itself is in the list and is skipped.
                    if (x == e) continue;
                    // The table passed in decides whether the id is looked up as a teacher or as a
                    // classroom.
                    ISlnEntity ety = occ == Data.TeacherOcc ? (ISlnEntity)Data.Bd.TryGetTeacher(id) : Data.Bd.TryGetClassroom(id);
                    rt.Add(new VcLsnActClashSourceItem
                    {
                        ClashAct = x.Act,
                        ClashEntity = ety,
                        Time = EngineData.TimeOf(slot),
                        ClashKindText = kind,
                        ClashEntityName = ety == null ? null : ViewBuilder.GetViewEntity(Data.Bd, ety).Name,
                        ClashActText = ViewBuilder.GetViewEntity(Data.Bd, x.Lesson.Value).Name
                    });
                }
        }

        /// <summary>
        /// 实体各时间上所排课时活动的合成规则（几个时取较严的）
        /// </summary>
        public VcTimeValueMatrix<AbsRule> GetRuleMatrix(ISlnEntity entity)
        {
            var rt = new VcTimeValueMatrix<AbsRule>();
            foreach (EngAct e in ActsOf(entity))
                foreach (int s in EngineData.SlotsOf(e, e.Slot))
                {
                    VcTime t = EngineData.TimeOf(s);
                    // When several activities share a time, the strictest rule is kept; unplaced
                    // activities add nothing.
                    if (e.Lesson.Rule[s] > rt[t]) rt[t] = e.Lesson.Rule[s];
                }
            return rt;
        }

        /// <summary>
        /// 实体的课时活动在该时间有教师或场地冲突
        /// </summary>
        public VcTimeValueMatrix<bool> GetClashMatrix(ISlnEntity entity)
        {
            // onlySlot limits HasClash to this time, so a clash in the other slot of a double
            // lesson does not mark this one.
            var rt = new VcTimeValueMatrix<bool>();
            foreach (EngAct e in ActsOf(entity))
                foreach (int s in EngineData.SlotsOf(e, e.Slot))
                    if (Data.HasClash(e, Data.TeacherOcc, e.Lesson.Teachers, s) || Data.HasClash(e, Data.RoomOcc, e.Lesson.Rooms, s))
                        rt[EngineData.TimeOf(s)] = true;
            return rt;
        }

        /// <summary>
        /// 拖动时：课时活动放在各时间的合成规则（不看占用）
        /// </summary>
        public VcTimeValueMatrix<AbsRule> GetRuleMatrixAtDrap(VcLsnAct sourceAct)
        {
            var rt = new VcTimeValueMatrix<AbsRule>();
            EngAct e = Find(sourceAct);
            if (e != null)
                foreach (VcTime t in Data.Sln.EachTime())
                    rt[t] = Data.RuleAt(e, EngineData.Index(t));
            return rt;
        }

        /// <summary>
        /// 各时间上DragAct能否成功
        /// </summary>
        public VcTimeValueMatrix<bool> GetAllowDropMatrix(VcLsnAct sourceAct)
        {
            // Each time is tried with commit false, which moves activities and then restores them.
            // Every trial bumps Version, so the next GetFailedActList rebuilds.
            var rt = new VcTimeValueMatrix<bool>();
            EngAct e = Find(sourceAct);
            if (e != null)
                foreach (VcTime t in Data.Sln.EachTime())
                    rt[t] = TryMove(e, EngineData.Index(t), false) == null;
            return rt;
        }

        /// <summary>
        /// 各课时活动至多在一个列表中：未排 > 教师冲突 > 场地冲突 > 违反规则
        /// </summary>
        public VcFailLsnActContainer GetFailedActList()
        {
            // 先取Data：重新载入时它把FailVersion置为-1，新数据的Version可能与旧的相同
            EngineData data = Data;
            if (FailCache == null || FailVersion != data.Version)
            {
                FailCache = data.BuildFailContainer();
                FailVersion = data.Version;
            }
            return FailCache;
        }
        #endregion

        #region 锁定、拖动
        public ValueText<bool> LockActs(IList<VcLsnAct> value)
        {
            return SetLocked(value, true);
        }

        public ValueText<bool> UnLockActs(IList<VcLsnAct> value)
        {
            return SetLocked(value, false);
        }

        /// <summary>
        /// 只锁定已排、非固定的课时活动
        /// </summary>
        private ValueText<bool> SetLocked(IList<VcLsnAct> value, bool locked)
        {
            int changed = 0, skipped = 0;
            foreach (VcLsnAct a in value)
            {
                EngAct e = Find(a);
                // Unknown and fixed activities are skipped. Unplaced ones are skipped only when
                // locking, so they can still be unlocked.
                if (e == null || e.Act.IsFixed || locked && e.Slot < 0) skipped++;
                else if (e.Act.IsLocked != locked)
                {
                    e.Act.IsLocked = locked;
                    changed++;
                }
            }
            // The message is sent only when some activity actually changed state.
            if (changed > 0) Notify(Message_UI.LsnActChanged);
            // The other changes still apply when some are skipped; a false Value only reports the
            // skipped count.
            return skipped == 0 ? new ValueText<bool>(true) : new ValueText<bool>(false, skipped + " 节未排/固定, 未" + (locked ? "锁定" : "解锁"));
        }

        /// <summary>
        /// 拖到目标时间：班级那时无课则移动，有一个同类（单节/连堂）的可移动课时活动则对调；
        /// 教师、专业教室冲突时拒绝，规则不拒绝。目标时间不在方案中则取消安排
        /// </summary>
        public ValueText<bool> DragAct(VcLsnAct sourceAct, VcTime targetTime)
        {
            EngAct e = Find(sourceAct);
            if (e == null) return new ValueText<bool>(false, "课时活动不存在");
            // A time outside the solution becomes -1, which TryMove treats as unplacing.
            string error = TryMove(e, Data.Sln.TimeIsEnabled(targetTime) ? EngineData.Index(targetTime) : -1, true);
            if (error != null) return new ValueText<bool>(false, error);
            Notify(Message_UI.ScheduleChanged);
            return new ValueText<bool>(true);
        }

        /// <summary>
        /// 移动或对调，commit为false时试过即还原；成功为null，否则为原因
        /// </summary>
        private string TryMove(EngAct e, int target, bool commit)
        {
            // Rejected before any change whenever IsFree is false.
            if (!e.Act.IsFree) return "固定或锁定的课时活动不能移动";
            int from = e.Slot;
            if (target < 0)
            {
                // A trial leaves the activity untouched and reports success.
                if (commit) Data.Unplace(e);
                return null;
            }
            // Dropping onto the same slot counts as success with no change.
            if (target == from) return null;
            int next = EngineData.Next(target);
            // Unlike in CanPlace, the rule on where a double lesson may start is always checked
            // here.
            if (e.Act.IsDblLessonAct && (next < 0 || !Data.Enabled[next] || !Data.DblStart[target])) return "连堂不能排在此时间";
            // Only squads are checked here; teachers and rooms are tested after both activities
            // have been lifted.
            List<EngAct> others = Data.Occupants(e, target, false);
            EngAct x = others.Count == 1 ? others[0] : null;
            // A swap needs exactly one occupant, and that occupant must be free and of the same
            // single or double kind.
            if (others.Count > 1 || x != null && (!x.Act.IsFree || x.Act.IsDblLessonAct != e.Act.IsDblLessonAct))
                return "班级在此时间已有课";
            // Saved so that a failed or trial move can restore both slots and both TimeValues.
            int xFrom = x == null ? -1 : x.Slot, time = e.Act.TimeValue, xTime = x == null ? 0 : x.Act.TimeValue;
            // Both are lifted first so neither blocks the other's placement check.
            Data.Unplace(e);
            if (x != null) Data.Unplace(x);
            string error = null;
            // Strict placement adds the teacher and professional-room occupancy checks.
            if (!Data.CanPlace(e, target, true, false)) error = "教师或场地在此时间已有课";
            else
            {
                Data.Place(e, target);
                // The occupant goes to e's former slot; if e was unplaced, the occupant stays
                // unplaced. Example: dragging e at slot 3 onto a free single x at slot 5 leaves e
                // at 5 and x at 3.
                if (x != null && from >= 0 && !Data.CanPlace(x, from, true, false)) error = "对调的课时活动不能排在原时间";
                else if (x != null && from >= 0) Data.Place(x, from);
            }
            // Rollback lifts both activities, then returns each to its former slot.
            if (error != null || !commit)
            {
                Data.Unplace(e);
                if (x != null) Data.Unplace(x);
                if (from >= 0) Data.Place(e, from);
                if (xFrom >= 0) Data.Place(x, xFrom);
                // Unplace and Place overwrote TimeValue, so the saved values are put back; this
                // also keeps the old TimeValue of an activity that was unplaced.
                e.Act.TimeValue = time;
                if (x != null) x.Act.TimeValue = xTime;
            }
            return error;
        }
        #endregion

        #region 排课
        /// <summary>
        /// 同步执行，不操作界面控件；进度由ScheduleEvent报告，结束时发ScheduleChanged
        /// </summary>
        public void Schedule(VcSchedulePara schedulePara)
        {
            // Read before Running is set, so a pending reload happens first.
            EngineData data = Data;
            // AtSchedule is true only while the run lasts.
            schedulePara.AtSchedule = true;
            Running = true;
            RunningPara = schedulePara;
            try
            {
                // Scheduler works on this same snapshot, so its changes show directly in later
                // queries.
                new Scheduler(data, schedulePara, this).Run();
            }
            finally
            {
                // Cleared even when the run throws, so later calls can reload again.
                Running = false;
                RunningPara = null;
                schedulePara.AtSchedule = false;
            }
            // Skipped when the run throws.
            Notify(Message_UI.ScheduleChanged);
        }

        /// <summary>
        /// 重排班级中未成功的可移动课时活动
        /// </summary>
        public void ScheduleFailActs(EnVCSquad squad)
        {
            Schedule(new VcSchedulePara { squadList = new List<EnVCSquad> { squad }, OnlyPerfect = true, ScheduleAttempts = 1 });
        }
        #endregion

        /// <summary>
        /// 停止排课；此时各管理器已为null，不可再用
        /// </summary>
        public void Close()
        {
            // Closed keeps the Data property from reloading through managers that can no longer be
            // used.
            Closed = true;
            // Only a run in progress has RunningPara, so only that run is flagged.
            if (RunningPara != null) RunningPara.EndSchedule = true;
            // Dropping the cache forces a rebuild on any later call.
            FailCache = null;
        }

        /// <summary>
        /// 只标记数据过期；方案的排课时间变更时放弃未保存的改动
        /// </summary>
        public void ModuleMessageHandler(Message_Module message, object data)
        {
            Dirty = true;
            // Other messages keep unsaved edits across the reload.
            if (message == Message_Module.NowSlnScheduleChanged) DropEdits = true;
        }
    }
}
