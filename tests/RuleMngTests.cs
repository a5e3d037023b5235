/*
 * Runs the real rule dialogs against a new test server for every test and checks what they store
 * through the client managers and the engine. ShowAndOk hooks Shown so the edit runs on the open
 * modal dialog and then clicks 确定, which closes it and lets ShowDialog return. Paint sets values
 * straight into the dialog's RuleValueEditPanel. Each test then calls SynchronizationClientModule
 * before reading back rules, members or the engine's rule matrix, and the collection disables
 * parallel runs for these tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.RuleMng;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    [CollectionDefinition(nameof(RuleMngTests), DisableParallelization = true)]
    public class RuleMngTestsCollection { }

    /// <summary>
    /// The rule forms over the server stand-in hosted here, with VCApp set up as MainFm sets it.
    /// </summary>
    [Collection(nameof(RuleMngTests))]
    public sealed class RuleMngTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own server and empty data,
        /// disposed in Dispose.
        /// </summary>
        private readonly ServerFixture Server = new ServerFixture();
        private readonly VCClientBizLogicImpl C;
        /// <summary>
        /// The one time, code 213, that every test edits.
        /// </summary>
        private readonly VcTime T = new VcTime(213);

        public RuleMngTests()
        {
            // OpenNewSolution also sets VCApp, which the forms read.
            C = Server.OpenNewSolution(new EnVCSolution { Name = "规则" });
        }

        public void Dispose()
        {
            Server.Dispose();
        }

        /// <summary>
        /// The control and all its descendants, depth first, so tests can find controls without
        /// knowing the layout.
        /// </summary>
        private static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        /// <summary>
        /// Shows the dialog; once shown, edit runs on it and 确定 is clicked, focus moving there as a click moves it.
        /// </summary>
        private static DialogResult ShowAndOk(Form fm, Action<Form> edit)
        {
            fm.Shown += (s, e) =>
            {
                edit(fm);
                Button ok = All(fm).OfType<Button>().First(b => b.Text == "确定");
                ok.Focus();
                ok.PerformClick();
            };
            // Blocks until the click in the Shown handler closes the dialog; its result is what
            // the tests check.
            return fm.ShowDialog();
        }

        private static void Paint(Form fm, IList<VcTimeValue<AbsRule>> values)
        {
            RuleValueEditPanel panel = All(fm).OfType<RuleValueEditPanel>().First();
            All(panel).OfType<RuleValueEditCell>().First().Focus();
            // Setting Values takes the place of painting the cells by hand.
            panel.Values = values;
        }

        [Fact]
        public void CourseRuleForbiddingATimeIsStoredAndShownInTheEnginesRuleMatrix()
        {
            EnVCCourse course = C.BaseDataMng.CourseMng.Add(new EnVCCourse { Name = "数学" }).Value;
            EnVCSquad squad = C.BaseDataMng.SquadMng.Add(new EnVCSquad { Name = "1班" }).Value;
            C.LessonMng.AddCommonLesson(new EnVCSquadLesson { CourseId = course.AutoId, LessonActCount = 1, Squad1Id = squad.AutoId });
            // The only act of the one lesson just added.
            EnVCLessonAct act = C.LessonMng.ListSquadLessonAct().Single();
            act.TimeValue = T.Int32Value;
            C.LessonMng.ModifyLessonActStateAndTime(new List<EnVCLessonAct> { act });
            // Reopens so the engine loads the act at its stored time T.
            C.OpenSolution(C.NowSolution);
            var forbidden = new VcTimeValue<AbsRule> { Time = T, Value = AbsRule.ILLEGALITY };

            Assert.Equal(DialogResult.OK, ShowAndOk(new CourseRuleFm(), fm => Paint(fm, new[] { forbidden })));
            C.SynchronizationClientModule();

            // Each stored rule as "time:value"; only the painted one is there.
            Assert.Equal(new[] { "213:ILLEGALITY" }, C.RuleValueMng.GetEntityRule(course).Select(x => x.Time.Int32Value + ":" + x.Value));
            // The rule reaches the engine's matrix for the course at that same time.
            Assert.Equal(AbsRule.ILLEGALITY, C.Engine.GetRuleMatrix(course)[T]);
        }

        [Fact]
        public void RuleGroupOfTwoClassesWithARuleIsSavedAndReadBack()
        {
            EnVCSquad[] squads = { C.BaseDataMng.SquadMng.Add(new EnVCSquad { Name = "1班" }).Value, C.BaseDataMng.SquadMng.Add(new EnVCSquad { Name = "2班" }).Value };
            EnVCRuleGroup group = C.RuleGroupMng.AddGroup(new EnVCRuleGroup { Name = "两班", EntityTypeName = nameof(EnVCSquad) }).Value;
            // 成员如GroupMngFmV2.Save所存
            C.RuleGroupMng.SetMembers(group, squads.Select(x => new EnVCRuleGroupMember
            { RuleGroupId = group.AutoId, SolutionId = group.SolutionId, MemberTypeName = group.EntityTypeName, MemberId = x.AutoId }).ToList());
            C.SynchronizationClientModule();
            string[] shownMembers = null;

            ShowAndOk(new GroupMngFmV2(), fm =>
            {
                // Read while the dialog is open, to check that the grid shows the two members
                // stored above.
                shownMembers = All(fm).OfType<DataGridView>().Single(x => x.Name == "MemberGrid").Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells["Name"].Value).ToArray();
                Paint(fm, new[] { new VcTimeValue<AbsRule> { Time = T, Value = AbsRule.L } });
            });
            C.SynchronizationClientModule();

            Assert.Equal(new[] { "1班", "2班" }, shownMembers);
            // GroupMng gives the same members after the dialog is confirmed.
            Assert.Equal(new[] { "1班", "2班" }, new GroupMng().GetViewMembers(C.RuleGroupMng.ListRuleGroup().Single()).Select(x => x.Name));
            Assert.Equal(new[] { "213:L" }, C.RuleValueMng.GetEntityRule(group).Select(x => x.Time.Int32Value + ":" + x.Value));
        }

        [Fact]
        public void RenamingAGroupKeepsTheRulesStagedOnIt()
        {
            C.RuleGroupMng.AddGroup(new EnVCRuleGroup { Name = "教师组", EntityTypeName = nameof(EnVCTeacher) });
            C.SynchronizationClientModule();

            ShowAndOk(new GroupMngFmV2(), fm =>
            {
                Paint(fm, new[] { new VcTimeValue<AbsRule> { Time = T, Value = AbsRule.L } });
                All(fm).OfType<DataGridView>().Single(x => x.Name == "RuleGroupGrid").Focus();
                // Dialogs.Answer clicks 编辑 and handles the edit form it opens: the name box is
                // changed and that form confirmed.
                Dialogs.Answer(() => All(fm).OfType<ToolStrip>().SelectMany(x => x.Items.Cast<ToolStripItem>()).Single(x => x.Text == "编辑").PerformClick(),
                    Dialogs.On<GroupEditFm_BaseData>(f => { All(f).OfType<TextBox>().Single(x => x.Text == "教师组").Text = "改名组"; Dialogs.Ok(f); }));
            });
            C.SynchronizationClientModule();

            EnVCRuleGroup group = C.RuleGroupMng.ListRuleGroup().Single();
            Assert.Equal("改名组", group.Name);
            // The rule painted before the rename is still stored on the renamed group.
            Assert.Equal(new[] { "213:L" }, C.RuleValueMng.GetEntityRule(group).Select(x => x.Time.Int32Value + ":" + x.Value));
        }

        [Fact]
        public void RemovingTheLastGroupDisablesEditAndRemovesItOnSave()
        {
            C.RuleGroupMng.AddGroup(new EnVCRuleGroup { Name = "教师组", EntityTypeName = nameof(EnVCTeacher) });
            C.SynchronizationClientModule();
            bool editEnabled = true;

            ShowAndOk(new GroupMngFmV2(), fm =>
            {
                ToolStripItem[] items = All(fm).OfType<ToolStrip>().SelectMany(x => x.Items.Cast<ToolStripItem>()).ToArray();
                items.Single(x => x.Text == "移除").PerformClick();
                // Read right after removal: with no group left, 编辑 is disabled.
                editEnabled = items.Single(x => x.Text == "编辑").Enabled;
            });
            C.SynchronizationClientModule();

            Assert.False(editEnabled);
            // After 确定 the removal is stored and no group is left.
            Assert.Empty(C.RuleGroupMng.ListRuleGroup());
        }

        [Fact]
        public void DoubleLessonStartTimesSetOnTheGridAreStoredForTheSolution()
        {
            // Two start times, 111 and T, are set straight on the time panel.
            ShowAndOk(new DblLessonStartTimeFm(), fm => All(fm).OfType<AbsTimeEditPanel>().Single().Values = new[] { new VcTime(111), T });
            C.SynchronizationClientModule();

            // Stored in that order for the open solution.
            Assert.Equal(new[] { 111, 213 }, C.RuleValueMng.GetDoubleLessonStartTime(C.NowSolution).Select(x => x.Int32Value));
        }
    }
}
