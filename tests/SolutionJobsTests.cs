/*
 * Runs the solution and password jobs end to end through the application's dialogs: Answer starts
 * the job, each handler answers the form it matches as that form opens, and message boxes are
 * collected as strings in Boxes. Each test builds its own ServerFixture, logs in, and hands the
 * client to the application through SetUpVCApp, so the forms act on the same client the test
 * inspects; Dispose releases that server. OpenWithMovedAct prepares a solution with one act
 * dragged to a time but not yet saved, which the save-as and section-size tests build on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using Xunit;
using static SimpleVC.Tests.Dialogs;

namespace SimpleVC.Tests
{
    /// <summary>
    /// 排课方案与口令的作业：经TransactionResponse、SolutionMngFm与SolutionMngImpl，服务器替身每个测试一个
    /// </summary>
    [Collection("VCApp")]
    public sealed class SolutionJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own server and the
        /// Single checks below do not see solutions made by other tests.
        /// </summary>
        readonly ServerFixture Server = new ServerFixture();
        readonly VCClientBizLogicImpl Biz;
        readonly List<string> Boxes = new List<string>();

        public SolutionJobsTests()
        {
            Biz = Server.LogIn();
            Server.SetUpVCApp(Biz);
        }

        public void Dispose()
        {
            Server.Dispose();
        }

        /// <summary>
        /// 打开一个方案：初一(1)班数学每周2节，已排一节在周一上午第4节(未保存)
        /// </summary>
        VcLsnAct OpenWithMovedAct(string name) => OpenWithMovedAct(Biz, name);

        /// <summary>
        /// The solution is opened again after the lessons are set, and the act is taken from the
        /// engine's list of acts whose time is void, so it is one of the two math acts; the drag is
        /// not saved.
        /// </summary>
        internal static VcLsnAct OpenWithMovedAct(IVCClientBizLogic biz, string name)
        {
            biz.OpenSolution(biz.SolutionMng.AddSolution(new EnVCSolution { Name = name }).Value);
            var bd = biz.BaseDataMng;
            long gradeId = bd.GradeMng.Add(new EnVCGrade { Name = "初一" }).Value.AutoId;
            bd.SquadMng.Add(new EnVCSquad { Name = "初一(1)班", GradeId = gradeId });
            long courseId = bd.CourseMng.Add(new EnVCCourse { Name = "数学" }).Value.AutoId;
            biz.LessonMng.SetGradeLesson(new List<EnVCGradeLesson> { new EnVCGradeLesson { GradeId = gradeId, CourseId = courseId, LessonActCount = 2 } });
            biz.OpenSolution(biz.NowSolution);
            VcLsnAct act = biz.Engine.GetFailedActList().TimeIsVoidActList.First();
            Assert.True(biz.Engine.DragAct(act, Morning4).Value);
            return act;
        }

        /// <summary>
        /// Day 1, morning section, fourth period; its Int32Value is the TimeValue the tests compare
        /// against.
        /// </summary>
        static readonly VcTime Morning4 = new VcTime { Day = 1, Section = DaysSection.Morning, SectionsOrder = 4 };

        /// <summary>
        /// Reads the time from the lesson manager's act list by id, rather than from the engine's
        /// act object.
        /// </summary>
        int TimeOf(VcLsnAct act) => Biz.LessonMng.ListSquadLessonAct().Single(x => x.AutoId == act.AutoId).TimeValue;

        Func<Form, Action> Box() => Dialogs.Box(Boxes);

        [Fact]
        public void NewSolution_IsCreatedAndOpened()
        {
            // The new-solution dialog only gets a name before OK; exactly one message box follows,
            // and the new solution becomes the open one.
            Answer(() => TransactionResponse.Response(TrueValue.Rcon2NewSln),
                On<SolutionEditFm>(f => { Set(f, "NameTb", "新学期"); Ok(f); }), Box());

            Assert.Equal(new[] { "提示" }, Boxes);
            Assert.Equal("新学期", Biz.NowSolution.Name);
            // The section sizes are those the solution has when the dialog leaves them unchanged.
            Assert.Equal("0,4,4,0", Biz.NowSolution.SectionSizeArrRv);
            Assert.Contains(Biz.SolutionMng.QuerySolution(null), x => x.AutoId == Biz.NowSolution.AutoId);
        }

        [Fact]
        public void SaveAs_WithUnsavedMoves_GivesACopyHoldingThem()
        {
            OpenWithMovedAct("原方案");
            long firstId = Biz.NowSolution.AutoId;

            // OpenItCb is checked, so after saving the copy becomes the open solution.
            Answer(() => TransactionResponse.Response(TrueValue.RconSlnSvAs),
                On<SolutionNameInputFm>(f => { f.SolutionName = "副本"; ((CheckBox)f.Controls.Find("OpenItCb", true)[0]).Checked = true; Ok(f); }));

            Assert.Equal("副本", Biz.NowSolution.Name);
            Assert.NotEqual(firstId, Biz.NowSolution.AutoId);
            // Of the two math acts, the copy keeps the unsaved move on one and 0 on the other;
            // sorting descending puts the placed one first.
            Assert.Equal(new[] { Morning4.Int32Value, 0 }, Biz.LessonMng.ListSquadLessonAct().Select(x => x.TimeValue).OrderByDescending(x => x));
        }

        [Fact]
        public void DeliveredSolution_LeavesTheFirstUsersList()
        {
            Biz.SolutionMng.AddSolution(new EnVCSolution { Name = "留下的" });
            EnVCSolution sln = Biz.SolutionMng.AddSolution(new EnVCSolution { Name = "转交的" }).Value;
            string[] rowsAfter = null;
            // Reads the names from the grid's bound items, so it shows the list the form currently
            // holds.
            string[] Rows(Form f) => ((DataGridView)f.Controls.Find("MainGrid", true)[0]).Rows.Cast<DataGridViewRow>().Select(r => ((EnVCSolution)r.DataBoundItem).Name).ToArray();

            // The deliver button opens DeliverSolutionFm; the last handler waits until the grid
            // shows fewer than two rows, then records them and closes the management form, which
            // ends the dialog.
            Answer(() => new SolutionMngFm { Value = sln }.ShowDialog(),
                On<SolutionMngFm>(f => ((ToolStrip)f.Controls.Find("MainTs", true)[0]).Items["DeliverTs"].PerformClick()),
                On<DeliverSolutionFm>(f => { Set(f, "LoginIdTb", "wang"); Ok(f); }),
                // 转交窗体关闭时其后的行移除尚未运行，故待列表少了一行再读
                f => f is SolutionMngFm && Rows(f).Length < 2 ? () => { rowsAfter = Rows(f); f.Close(); } : (Action)null);

            Assert.Equal(new[] { "留下的" }, rowsAfter);
            Assert.Equal("留下的", Biz.SolutionMng.QuerySolution(null).Single().Name);
            // The delivered solution now appears only in the list of the login wang.
            Assert.Equal("转交的", Server.LogIn("wang", "wang").SolutionMng.QuerySolution(null).Single().Name);
        }

        [Fact]
        public void SectionSizeChange_ClearsPlacements_NameChangeDoesNot()
        {
            VcLsnAct act = OpenWithMovedAct("方案");
            // Saving first makes Morning4 the stored time, so TimeOf sees it before either
            // modification.
            Assert.True(Biz.Engine.Save().Value);

            EnVCSolution renamed = TorsaRen.Extend.ExClone.Clone(Biz.NowSolution);
            renamed.Name = "改名";
            // A change of name alone leaves the placement in place.
            Assert.True(Biz.SolutionMng.ModifySolution_Schedule(renamed).Value);
            Assert.Equal(Morning4.Int32Value, TimeOf(act));

            EnVCSolution shorter = TorsaRen.Extend.ExClone.Clone(Biz.NowSolution);
            // Changing one section size clears placements, so the act's time drops to 0 while the
            // earlier rename is kept.
            shorter.SectionSizeArrRv = "0,3,4,0";
            Assert.True(Biz.SolutionMng.ModifySolution_Schedule(shorter).Value);
            Assert.Equal(0, TimeOf(act));
            Assert.Equal("改名", Biz.NowSolution.Name);
        }

        [Fact]
        public void PasswordChange_WrongOldRefused_RightOneLetsTheNewLogIn()
        {
            // The wrong old password brings an error box and the form opens again; the second
            // handler corrects only the old password, so the new and confirm fields keep their
            // values, and a notice box follows.
            Answer(() => TransactionResponse.Response(TrueValue.Rcon2ModifyPassword),
                On<ModifyPasswordFm>(f => { Set(f, "OldPasswordTb", "bad"); Set(f, "NewPasswordTb", "new1"); Set(f, "ConfirmTb", "new1"); Ok(f); }),
                Box(),
                On<ModifyPasswordFm>(f => { Set(f, "OldPasswordTb", "admin"); Ok(f); }),
                Box());

            Assert.Equal(new[] { "错误", "提示" }, Boxes);
            // After the change, only the new password logs in.
            Assert.Null(Server.LogIn("admin", "admin"));
            Assert.NotNull(Server.LogIn("admin", "new1"));
        }
    }
}
