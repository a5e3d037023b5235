/*
 * Drives the scheduling engine end to end against the test server: the constructor builds a small
 * solution through the client managers, and each test schedules, drags, locks, saves, cancels or
 * reopens, then reads the engine's bags and failure lists. The constructor's numbers leave T1 no
 * slack: T1 has 8 acts and, with Monday forbidden, exactly 8 allowed times, so one more T1 act
 * must fail. After every data or rule change the tests call SynchronizationClientModule before
 * asking the engine anything. xUnit shares one ServerFixture across the class but builds a new
 * instance, and so a new solution, for each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// 排课引擎，经VCClientBizLogicImpl.OpenSolution，在测试中启动的服务器替身上
    /// </summary>
    public class EngineTests : IClassFixture<ServerFixture>
    {
        private class UI : IUIModule
        {
            /// <summary>
            /// Every UI message the client raises, in order; the tests check the last one.
            /// </summary>
            public readonly List<Message_UI> Got = new List<Message_UI>();
            public void UIMessageHandler(Message_UI message, object data) => Got.Add(message);
        }

        private readonly VCClientBizLogicImpl Biz;
        private readonly UI Ui = new UI();
        private readonly EnVCSolution Sln;
        private readonly EnVCSquad A, B;
        private readonly EnVCTeacher T1;

        /// <summary>
        /// 周一至周三上午、下午各2节（12个时间）；T1教A、B两班C1各4节，周一禁排（只剩8个时间）；
        /// A另有C2 3节，B另有C3 3节
        /// </summary>
        public EngineTests(ServerFixture server)
        {
            // A fresh GUID name keeps each test's solution apart on the shared server; "0,2,2,0"
            // with days 1 to 3 gives 3 × (2 + 2) = 12 times.
            Biz = server.OpenNewSolution(new EnVCSolution { Name = Guid.NewGuid().ToString(), SectionSizeArrRv = "0,2,2,0", ActiveDayArrRv = "1,2,3" });
            // Replaces the fixture as UI handler so the client's messages land in Got.
            Biz.UI = Ui;
            Sln = Biz.NowSolution;
            IBaseDataMng_Client bd = Biz.BaseDataMng;
            A = bd.SquadMng.Add(new EnVCSquad { Name = "A" }).Value;
            B = bd.SquadMng.Add(new EnVCSquad { Name = "B" }).Value;
            T1 = bd.TeacherMng.Add(new EnVCTeacher { Name = "T1" }).Value;
            AddLesson(A, "C1", T1, 4);
            AddLesson(B, "C1", T1, 4);
            AddLesson(A, "C2", bd.TeacherMng.Add(new EnVCTeacher { Name = "T2" }).Value, 3);
            AddLesson(B, "C3", bd.TeacherMng.Add(new EnVCTeacher { Name = "T3" }).Value, 3);
            var rules = new List<VcTimeValue<AbsRule>>();
            // Only the four Monday times get ILLEGALITY for T1, leaving eight times open to it.
            foreach (VcTime t in new VcSolution(Sln).EachTime())
                if (t.Day == 1) rules.Add(new VcTimeValue<AbsRule> { Time = t, Value = AbsRule.ILLEGALITY });
            Biz.RuleValueMng.SetEntityRule(T1, rules);
            Biz.SynchronizationClientModule();
        }

        private void AddLesson(EnVCSquad squad, string course, EnVCTeacher teacher, int count)
        {
            // Reuses a course of the same name, so A's and B's C1 lessons share one course record.
            EnVCCourse c = Biz.BaseDataMng.CourseMng.ListCourse().FirstOrDefault(x => x.Name == course) ?? Biz.BaseDataMng.CourseMng.Add(new EnVCCourse { Name = course }).Value;
            Biz.LessonMng.AddCommonLesson(new EnVCSquadLesson { CourseId = c.AutoId, Squad1Id = squad.AutoId, Teacher1Id = teacher.AutoId, LessonActCount = count });
        }

        /// <summary>
        /// Read through Biz on each use, so calls made after OpenSolution reach whatever engine Biz
        /// holds then.
        /// </summary>
        private IVcEngine Engine => Biz.Engine;

        /// <summary>
        /// A的一节C1（T1的课）
        /// </summary>
        private VcLsnAct ActOfA() => Engine.GetScheduleBag_Squad(A).ActList.FirstOrDefault(x => x.SquadLesson.Teacher1Id == T1.AutoId);

        /// <summary>
        /// Looks the act up again by AutoId in A's current bag, so assertions read the engine's
        /// present state rather than the instance captured earlier.
        /// </summary>
        private VcLsnAct Now(VcLsnAct act) => Engine.GetScheduleBag_Squad(A).ActList.FirstOrDefault(x => x.AutoId == act.AutoId);

        [Fact]
        public void SchedulePlacesEveryActWithoutClashOrForbiddenTime()
        {
            // Before scheduling, all 4 + 4 + 3 + 3 = 14 acts have no time.
            Assert.Equal(14, Engine.GetFailedActList().TimeIsVoidActList.Count);
            Engine.Schedule(new VcSchedulePara());

            Assert.Equal(0, Engine.GetFailedActList().FailedActCount);
            var entities = new List<ISlnEntity>(Biz.BaseDataMng.BaseDataProvider.ListSquad());
            entities.AddRange(Biz.BaseDataMng.BaseDataProvider.ListTeacher());
            foreach (ISlnEntity ety in entities)
            {
                Bag_Schedule<ISlnEntity> bag = Engine.GetScheduleBag(ety);
                // A TimeValue of 0 means unplaced (0 is never an enabled time), and no time may
                // hold two acts of one squad or teacher.
                Assert.All(bag.ActList, x => Assert.NotEqual(0, x.TimeValue));
                foreach (VcTime t in new VcSolution(Sln).EachTime())
                    Assert.True(bag.Schedule[t] == null || bag.Schedule[t].Count == 1);
            }
            // T1's Monday ban holds for every placed T1 act.
            Assert.All(Engine.GetScheduleBag(T1).ActList, x => Assert.NotEqual(1, x.Time.Day));
            Assert.Equal(Message_UI.ScheduleChanged, Ui.Got[Ui.Got.Count - 1]);
        }

        [Fact]
        public void ActThatCannotFitIsListedAsUnplaced()
        {
            // A ninth T1 act against eight allowed times: exactly one act fails, and it is one of
            // T1's, though which one is not fixed.
            AddLesson(A, "C4", T1, 1);
            Biz.SynchronizationClientModule();
            Engine.Schedule(new VcSchedulePara());

            VcFailLsnActContainer fail = Engine.GetFailedActList();
            Assert.Equal(1, fail.FailedActCount);
            Assert.Equal(T1.AutoId, fail.TimeIsVoidActList[0].SquadLesson.Teacher1Id);
        }

        [Fact]
        public void LessonKindRuleReachesTheEngineAsRuleViolation()
        {
            Engine.Schedule(new VcSchedulePara());
            VcLsnAct act = ActOfA();
            // Forbids, for all Normal lessons, the time this act holds; the act must be flagged,
            // and every flagged act sits at that same time.
            Biz.RuleValueMng.SetLessonKindRule(LessonKind.Normal, new List<VcTimeValue<AbsRule>> { new VcTimeValue<AbsRule> { Time = act.Time, Value = AbsRule.ILLEGALITY } });
            Biz.SynchronizationClientModule();

            IList<VcLsnAct> estop = Engine.GetFailedActList().EstopActList;
            Assert.Contains(act.AutoId, estop.Select(x => x.AutoId));
            Assert.All(estop, x => Assert.Equal(act.TimeValue, x.TimeValue));
        }

        [Fact]
        public void RuleSetAfterReopenIsListedAsViolation()
        {
            Engine.Schedule(new VcSchedulePara());
            Assert.True(Engine.Save().Value);
            Biz.OpenSolution(Sln);
            // Times come back from the saved data, and no rule is broken yet.
            Assert.Equal(0, Engine.GetFailedActList().FailedActCount);
            VcLsnAct act = ActOfA();
            // The rule is set only after reopening; the engine must still flag the act already
            // sitting at that time.
            Biz.RuleValueMng.SetEntityRule(A, new List<VcTimeValue<AbsRule>> { new VcTimeValue<AbsRule> { Time = act.Time, Value = AbsRule.ILLEGALITY } });
            Biz.SynchronizationClientModule();

            Assert.Contains(act.AutoId, Engine.GetFailedActList().EstopActList.Select(x => x.AutoId));
        }

        [Fact]
        public void LockedActKeepsItsTimeThroughSchedule()
        {
            Engine.Schedule(new VcSchedulePara());
            VcLsnAct act = ActOfA();
            int time = act.TimeValue;
            Engine.LockActs(new List<VcLsnAct> { act });
            // Even with several attempts, the locked act stays put and the remaining acts still
            // all fit around it.
            Engine.Schedule(new VcSchedulePara { ScheduleAttempts = 3 });

            Assert.Equal(time, Now(act).TimeValue);
            Assert.True(Now(act).IsLocked);
            Assert.Equal(0, Engine.GetFailedActList().FailedActCount);
        }

        /// <summary>
        /// 排好并保存后，把A的一节C1拖到周一A空着的时间（T1禁排，但拖动不受规则限制）
        /// </summary>
        private VcLsnAct DragToMonday(out int savedTime)
        {
            Engine.Schedule(new VcSchedulePara());
            Assert.True(Engine.Save().Value);
            VcLsnAct act = ActOfA();
            savedTime = act.TimeValue;
            Bag_SquadSchedule bag = Engine.GetScheduleBag_Squad(A);
            foreach (VcTime t in new VcSolution(Sln).EachTime())
                if (t.Day == 1 && bag.ActMatrix[t] == null)
                {
                    // Dragging ignores T1's Monday ban; only A's three C2 acts can be on Monday's
                    // four times, so at least one Monday time is free for A.
                    Assert.True(Engine.DragAct(act, t).Value);
                    return act;
                }
            throw new Exception("周一没有空的时间");
        }

        [Fact]
        public void DragRefusesATeacherClashAndAcceptsAFreeTime()
        {
            Engine.Schedule(new VcSchedulePara());
            VcLsnAct act = ActOfA();
            int time = act.TimeValue;
            VcLsnAct ofB = Engine.GetScheduleBag_Squad(B).ActList.FirstOrDefault(x => x.SquadLesson.Teacher1Id == T1.AutoId);
            // The target holds B's T1 act, so T1 would teach twice at once: the drag is refused,
            // the drop matrix agrees, and the act keeps its time.
            Assert.False(Engine.DragAct(act, ofB.Time).Value);
            Assert.False(Engine.GetAllowDropMatrix(act)[ofB.Time]);
            Assert.Equal(time, Now(act).TimeValue);

            // DragToMonday reschedules and saves first, so the refused drag above leaves no trace
            // here.
            act = DragToMonday(out time);
            Assert.True(Engine.IsModified);
            Assert.Equal(1, Now(act).Time.Day);
            // The dragged act is the only violation, caused by T1's Monday ban.
            Assert.Equal(act.AutoId, Assert.Single(Engine.GetFailedActList().EstopActList).AutoId);
            Assert.Equal(Message_UI.ScheduleChanged, Ui.Got[Ui.Got.Count - 1]);
        }

        [Fact]
        public void CancelRestoresTheSavedTimes()
        {
            VcLsnAct act = DragToMonday(out int time);
            // Cancel goes back to the times stored by the Save inside DragToMonday.
            Engine.Cancel();

            Assert.False(Engine.IsModified);
            Assert.Equal(time, Now(act).TimeValue);
            Assert.Equal(0, Engine.GetFailedActList().FailedActCount);
        }

        [Fact]
        public void SaveStoresTheTimesForTheNextOpen()
        {
            int time = Now(DragToMonday(out int saved)).TimeValue;
            // Taken before Save; the test treats its first entry as the dragged act and looks it
            // up again after reopening.
            IList<VcLsnAct> modified = Engine.GetModifiedActs();
            Assert.True(Engine.Save().Value);
            Assert.False(Engine.IsModified);
            // Save ends with the modified-flag message rather than ScheduleChanged.
            Assert.Equal(Message_UI.ScheduleIsModifiedChanged, Ui.Got[Ui.Got.Count - 1]);

            Biz.OpenSolution(Sln);
            Assert.Equal(time, Now(modified[0]).TimeValue);
            // The Monday placement was saved, so T1's ban still flags it after reopening.
            Assert.Equal(1, Engine.GetFailedActList().EstopActList.Count);
        }
    }
}
