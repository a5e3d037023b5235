/*
 * Checks the schedule drawing controls on a solution with two school days and three sections.
 * ScheduleGrid must lay out its cells and headers and dispose them. RuleValueEditPanel and
 * AbsTimeEditPanel must change their values on simulated mouse presses. ViewFailLsnAct must read
 * an act's names through the base-data and lesson providers.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.Config;
using Xunit;

namespace SimpleVC.Tests
{
    public class DrawingTests
    {
        // 周一、周三上课，上午2节、下午1节
        static readonly EnVCSolution Sln = new EnVCSolution { ActiveDayArrRv = "1,3", SectionSizeArrRv = "0,2,1,0" };
        static readonly ColorConfig Colors = new ColorConfig(new ConfigImpl_XML(Path.GetRandomFileName(), false));

        /// <summary>
        /// OnMouseDown is protected, so it is called by reflection to run a cell's handler without
        /// a real click or a visible window.
        /// </summary>
        static void Press(Control cell, MouseButtons button)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(cell, new object[] { new MouseEventArgs(button, 1, 1, 1, 0) });
        }

        [Fact]
        public void ScheduleGridLaysOutOneCellPerEnabledTimeAndDisposesItsControls()
        {
            var host = new Panel();
            var grid = new ScheduleGrid<AbsTimeEditCell>(Sln, false,
                () => new ScheduleBorderCell { Parent = host }, t => new AbsTimeEditCell(Colors, t) { Parent = host });
            grid.Rect = new Rectangle(0, 0, 300, 400);

            // Days "1,3" and sizes "0,2,1,0" give 111, 112, 121, 311, 312, 321. The asserts read
            // each as day, then part of the day, then section within that part: two sections in
            // the morning and one in the afternoon.
            Assert.Equal(new[] { 111, 112, 121, 311, 312, 321 }, grid.EachCell().Select(x => x.Time.Int32Value));
            Assert.Equal(new[] { "周一", "周三", "上午", "下午", "1", "2", "1" }, grid.EachBorderCell().Select(x => x.Text));
            // 300 wide over the header column and two days gives columns of 100, and 400 high over
            // the header row and three sections gives rows of 100. Time 312 is day 3, column 2 (x
            // 200), and the second section, row 2 (y 200).
            Assert.Equal(new Rectangle(200, 200, 100, 100), grid[new VcTime(312)].Bounds);
            // Day 2 is not enabled, so it has no cell.
            Assert.Null(grid[new VcTime(212)]);

            var turned = new ScheduleGrid<PrtMatterCell>(Sln, true, () => new PrtBorderCell(), t => new PrtMatterCell { Time = t });
            turned.Rect = new Rectangle(0, 0, 300, 400);
            // Turned, the sections are columns: 300 / 4 = 75, and the second section gives left
            // 150. The days are rows: 400 / 3 ≈ 133, and day 3 gives top 266.
            Assert.Equal(new[] { 150, 266 }, new[] { turned[new VcTime(312)].Left, turned[new VcTime(312)].Top });

            grid.Dispose();
            // Dispose must remove the cells and border cells that the factories placed in host.
            Assert.Empty(host.Controls);
        }

        [Fact]
        public void RuleValueEditPanelPaintsTheChosenRuleAndReadsBackOnlySetCells()
        {
            var panel = new RuleValueEditPanel { Size = new Size(400, 300), ColorCfg = Colors, Solution = new VcSolution(Sln) };
            panel.Values = new[] { new VcTimeValue<AbsRule> { Time = new VcTime(111), Value = AbsRule.ILLEGALITY },
                new VcTimeValue<AbsRule> { Time = new VcTime(112), Value = AbsRule.Free } };
            // The panel's cells and radio buttons sit one level down, inside its child controls.
            var controls = panel.Controls.Cast<Control>().SelectMany(x => x.Controls.Cast<Control>()).ToList();
            controls.OfType<RadioButton>().Single(x => (AbsRule)x.Tag == AbsRule.L).Checked = true;
            var cells = controls.OfType<RuleValueEditCell>().ToDictionary(x => x.Time.Int32Value);

            // A left press sets 321 to the checked rule L, and a right press clears 112's Free
            // value, so only 111 and 321 are read back.
            Press(cells[321], MouseButtons.Left);
            Press(cells[112], MouseButtons.Right);

            Assert.Equal(new[] { "111 ILLEGALITY", "321 L" }, panel.Values.Select(x => x.Time.Int32Value + " " + x.Value));
            // Read-only, a press changes nothing, so 111 keeps its value.
            panel.ReadOnly = true;
            Press(cells[111], MouseButtons.Right);
            Assert.Equal(2, panel.Values.Count);
            // Null Values reads back as an empty list, not null.
            panel.Values = null;
            Assert.Empty(panel.Values);
        }

        [Fact]
        public void AbsTimeEditPanelChecksWithTheLeftButtonAndClearsWithTheRight()
        {
            var panel = new AbsTimeEditPanel { ColorCfg = Colors, Solution = new VcSolution(Sln) };
            panel.Values = new[] { new VcTime(111), new VcTime(112), new VcTime(212) };
            var cells = panel.Controls.Cast<Control>().SelectMany(x => x.Controls.OfType<AbsTimeEditCell>()).ToDictionary(x => x.Time.Int32Value);

            // A right press clears 111 and a left press checks 311. 212 falls on a day that is not
            // enabled, so it has no cell and is dropped from Values.
            Press(cells[111], MouseButtons.Right);
            Press(cells[311], MouseButtons.Left);

            Assert.Equal(new[] { new VcTime(112), new VcTime(311) }, panel.Values);
        }

        [Fact]
        public void FailedActRowShowsTheLessonNamesCopiedFromItsSquadLesson()
        {
            var bd = new DataContainerBaseData();
            bd.CourseList.Add(new EnVCCourse { AutoId = 1, Name = "数学", ShortName = "数" });
            bd.SquadList.Add(new EnVCSquad { AutoId = 2, Name = "一(1)班" });
            bd.SquadList.Add(new EnVCSquad { AutoId = 3, Name = "一(2)班" });
            bd.TeacherList.Add(new EnVCTeacher { AutoId = 4, Name = "张老师" });
            var lsn = new DataContainerLesson();
            lsn.SquadLessonList.Add(new EnVCSquadLesson { AutoId = 5, CourseId = 1, Squad1Id = 2, Squad2Id = 3, Teacher1Id = 4 });
            var act = new VcLsnAct(new DataProviderLessonImpl(lsn), new EnVCLessonAct { SquadLessonId = 5, TimeValue = 112 });

            var row = new ViewFailLsnAct(new DataProviderBaseDataImpl(bd), act) { FailedCause = "待排" };

            // The class names join Squad1Id and Squad2Id with a comma, and a lesson without a
            // classroom gives an empty string.
            Assert.Equal(new[] { "数学", "数", "一(1)班,一(2)班", "张老师", "" },
                new[] { row.CourseName, row.CourseShortName, row.SquadNames, row.TeacherNames, row.ClassroomNames });
            Assert.Equal(new VcTime(112).ToString(), row.TimeTxt);
        }
    }
}
