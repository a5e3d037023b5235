/*
 * Builds a small solution on a ServerFixture of its own and runs scheduling, the class timetable
 * editor, teacher locking, Excel export and printing on it. The constructor adds the grade,
 * squads, courses, teachers and one common lesson per squad and course, then opens the solution
 * again and looks A, B and T1 up by id from the provider, so the tests use those instances rather
 * than the ones the adds returned. Dispose closes the solution before releasing the server.
 * ScheduleFm is shown with ShowDialog, so Schedule returns only when the form closes, and
 * placements are inspected after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.ScheduleV1;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// 小方案（班级A、B；教师T1教两班语文各3节，T2教两班数学各2节）在服务器替身上打开，走排课与课表的代码
    /// </summary>
    public class TimetableTests : IDisposable
    {
        readonly ServerFixture Server = new ServerFixture();
        readonly IVCClientBizLogic Biz;
        /// <summary>
        /// Reassigned in the constructor after the solution is reopened.
        /// </summary>
        readonly EnVCSquad A, B;
        readonly EnVCTeacher T1;

        public TimetableTests()
        {
            Biz = Server.OpenNewSolution(new EnVCSolution { Name = "测试" });
            EnVCSolution sln = Biz.NowSolution;
            IBaseDataMng_Client bd = Biz.BaseDataMng;
            EnVCGrade grade = bd.GradeMng.Add(new EnVCGrade { SolutionId = sln.AutoId, Name = "一年级" }).Value;
            A = bd.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, Name = "A", GradeId = grade.AutoId }).Value;
            B = bd.SquadMng.Add(new EnVCSquad { SolutionId = sln.AutoId, Name = "B", GradeId = grade.AutoId }).Value;
            EnVCCourse yw = bd.CourseMng.Add(new EnVCCourse { SolutionId = sln.AutoId, Name = "语文" }).Value;
            EnVCCourse sx = bd.CourseMng.Add(new EnVCCourse { SolutionId = sln.AutoId, Name = "数学" }).Value;
            T1 = bd.TeacherMng.Add(new EnVCTeacher { SolutionId = sln.AutoId, Name = "T1" }).Value;
            EnVCTeacher t2 = bd.TeacherMng.Add(new EnVCTeacher { SolutionId = sln.AutoId, Name = "T2" }).Value;
            foreach (EnVCSquad squad in new[] { A, B })
            {
                Biz.LessonMng.AddCommonLesson(new EnVCSquadLesson { SolutionId = sln.AutoId, Squad1Id = squad.AutoId, CourseId = yw.AutoId, Teacher1Id = T1.AutoId, LessonActCount = 3 });
                Biz.LessonMng.AddCommonLesson(new EnVCSquadLesson { SolutionId = sln.AutoId, Squad1Id = squad.AutoId, CourseId = sx.AutoId, Teacher1Id = t2.AutoId, LessonActCount = 2 });
            }
            // The solution is opened again after all lessons are added; the three lookups below
            // follow it.
            Biz.OpenSolution(sln);
            A = Biz.BaseDataMng.BaseDataProvider.TryGetSquad(A.AutoId);
            B = Biz.BaseDataMng.BaseDataProvider.TryGetSquad(B.AutoId);
            T1 = Biz.BaseDataMng.BaseDataProvider.TryGetTeacher(T1.AutoId);
        }

        public void Dispose()
        {
            Biz.CloseSolution();
            Server.Dispose();
        }

        static DialogResult Schedule()
        {
            // Uses the default number of attempts; ShowDialog blocks until the form closes.
            return new ScheduleFm { SchedulePara = new VcSchedulePara { ScheduleAttempts = VcCommon.DefaultScheduleAttempts } }.ShowDialog();
        }

        [Fact]
        public void ScheduleFm_PlacesEveryActAndTheClassBagShowsThem()
        {
            Assert.Equal(DialogResult.OK, Schedule());

            // Each squad has 3 + 2 = 5 acts, 10 in all, and none may be left in the failed list.
            Assert.Equal(0, Biz.Engine.GetFailedActList().FailedActCount);
            Bag_SquadSchedule bag = Biz.Engine.GetScheduleBag_Squad(A);
            Assert.Empty(bag.UnScheduledActs);
            var ids = new HashSet<long>();
            // Every time slot of the solution is visited and distinct act ids in A's matrix are
            // counted; 5 means all of A's acts are in the grid.
            foreach (VcTime t in new VcSolution(Biz.NowSolution).EachTime())
                if (bag.ActMatrix[t] != null) ids.Add(bag.ActMatrix[t].AutoId);
            Assert.Equal(5, ids.Count);
        }

        [Fact]
        public void ClassTimetable_RefusesADragOntoTheTeachersOtherLesson()
        {
            Schedule();
            var fm = new SquadScheduleEditFm { Squad = A };
            fm.Show();
            // The cells are child controls of the grid; the source is a cell of A holding T1's
            // lesson.
            var cells = fm.Controls.Find("squadScheduleEditGrid1", true)[0].Controls.OfType<SquadScheduleEditCell>().ToList();
            SquadScheduleEditCell source = cells.First(c => c.ViewAct != null && c.ViewAct.SquadLesson.TeacherNames == "T1");
            // T1's act in B; at its time T1 is already teaching, so dropping A's T1 act into that
            // slot would give T1 two lessons at once.
            VcLsnAct clash = Biz.Engine.GetScheduleBag(T1).ActList.First(x => x.SquadLesson.Squad1Id == B.AutoId);
            SquadScheduleEditCell target = cells.First(c => c.Time == clash.Time);

            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // BeginDrag and DragEnterHandler are private and are reached by reflection; BeginDrag
            // is called first, as a real drag would.
            typeof(SquadScheduleEditFm).GetMethod("BeginDrag", flags).Invoke(fm, new object[] { source.ViewAct });
            Func<Control, DragDropEffects> dragEnter = cell =>
            {
                // Each call gets fresh event arguments offering Move, and returns the Effect the
                // handler chose.
                var drag = new DragEventArgs(new DataObject(source.ViewAct), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
                typeof(SquadScheduleEditFm).GetMethod("DragEnterHandler", flags).Invoke(fm, new object[] { cell, drag });
                return drag.Effect;
            };

            // The clash slot is refused while at least one other cell accepts Move, so the refusal
            // is specific to the clash.
            Assert.Equal(DragDropEffects.None, dragEnter(target));
            Assert.Contains(DragDropEffects.Move, cells.Select(dragEnter));
            fm.Close();
        }

        [Fact]
        public void LockingATeachersTimetableKeepsItThroughANewSchedule()
        {
            Schedule();
            var fm = new TeacherScheduleViewFm { Teacher = T1 };
            fm.Show();
            ((ToolStrip)fm.Controls["MTool"]).Items["LockTs"].PerformClick();
            fm.Close();
            // Times are recorded by act id before scheduling again.
            var times = new Dictionary<long, int>();
            foreach (VcLsnAct act in Biz.Engine.GetScheduleBag(T1).ActList)
                times[act.AutoId] = act.TimeValue;

            Schedule();

            IList<VcLsnAct> acts = Biz.Engine.GetScheduleBag(T1).ActList;
            // T1 teaches 3 periods in each of two squads, so 6 acts.
            Assert.Equal(6, acts.Count);
            foreach (VcLsnAct act in acts)
                Assert.True(act.IsLocked && times[act.AutoId] == act.TimeValue);
        }

        [Fact]
        public void ExportWritesTheClassAndTeacherSheetsWithThePlacedLessons()
        {
            Schedule();
            string file = Path.Combine(Server.Dir, "课表.xls");

            Assert.True(Biz.SolutionMng.ExportSolution_Excel(Biz.NowSolution, file).Value);

            using (var stream = File.OpenRead(file))
            {
                var book = new HSSFWorkbook(stream);
                // A's row holds 3 语文 and 2 数学 cells; T1's row on the teacher sheet holds 6 语文
                // cells, one per act.
                Assert.Equal(new[] { 3, 2 }, new[] { Count(book.GetSheet("班级课表"), "A", "语文"), Count(book.GetSheet("班级课表"), "A", "数学") });
                Assert.Equal(6, Count(book.GetSheet("教师课表"), "T1", "语文"));
            }
        }

        /// <summary>
        /// Looks from row 1 on, so row 0 is never matched; every row whose cell 1 or 2 equals
        /// rowName has each cell containing the text counted, and several such rows all add to the
        /// total.
        /// </summary>
        static int Count(ISheet sheet, string rowName, string text)
        {
            int n = 0;
            for (int r = 1; r <= sheet.LastRowNum; r++)
                if (Array.Exists(new[] { 1, 2 }, i => sheet.GetRow(r).GetCell(i)?.ToString() == rowName))
                    foreach (ICell cell in sheet.GetRow(r))
                        if (cell.ToString().Contains(text)) n++;
            return n;
        }

        [Fact]
        public void PrintDocPrintsOnePagePerChosenClass()
        {
            Schedule();
            PrintDoc pd = PrintDoc.GetInstance();
            // The print settings and data are set on the instance before the print run below.
            pd.Config = VCApp.ViewStyle.PrintCfg;
            pd.BaseData = Biz.BaseDataMng.BaseDataProvider;
            pd.Schedules = new List<Evrinia.SimpleVC.Drawing.EntitySchedule<IViewEntity>> { ScheduleFmComm.GetPrintSchedule(A), ScheduleFmComm.GetPrintSchedule(B) };

            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // OnBeginPrint and OnPrintPage are not public, so reflection calls them as a print run
            // would: begin once, then one page per call until HasMorePages is false.
            typeof(PrintDoc).GetMethod("OnBeginPrint", flags).Invoke(pd, new object[] { new PrintEventArgs() });
            int pages = 0;
            PrintPageEventArgs page;
            do
            {
                var bitmap = new Bitmap(850, 1100);
                // Each page draws onto a fresh 850 × 1100 bitmap with 50-pixel margins, leaving
                // 750 × 1000 inside.
                page = new PrintPageEventArgs(Graphics.FromImage(bitmap), new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                typeof(PrintDoc).GetMethod("OnPrintPage", flags).Invoke(pd, new object[] { page });
                pages++;
            } while (page.HasMorePages);

            // Two classes were chosen, so two pages.
            Assert.Equal(2, pages);
        }

        [Fact]
        public void PrintDocPrintsAgainAfterAPreviewLeftItsController()
        {
            // A preview controller set on the instance must not carry over: the next GetInstance
            // gives back a StandardPrintController.
            PrintDoc.GetInstance().PrintController = new PreviewPrintController();
            Assert.IsType<StandardPrintController>(PrintDoc.GetInstance().PrintController);
        }
    }
}
