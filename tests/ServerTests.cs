/*
 * Drives client business-logic objects against the server of one ServerFixture shared by the whole
 * class, and checks login, per-solution scoping, client buffering, lesson generation, cascading
 * removal and solution cloning. Data from earlier tests stays on the same server, so tests work
 * inside freshly created solutions or filter by user rather than expecting an empty server. Every
 * call returns a wrapper whose Value holds the result and whose Text holds the server's message
 * when the call is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using Xunit;

namespace SimpleVC.Tests
{
    public class ServerTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// IClassFixture shares this instance across all tests of the class, so anything one test
        /// creates remains on the server for the later ones.
        /// </summary>
        private readonly ServerFixture F;

        public ServerTests(ServerFixture f)
        {
            F = f;
        }

        /// <summary>
        /// Fails the test at once when the fixture returns null for the credentials, so callers can
        /// use the client without checking it.
        /// </summary>
        private VCClientBizLogicImpl LoggedIn(string loginId, string pwd)
        {
            VCClientBizLogicImpl c = F.LogIn(loginId, pwd);
            Assert.NotNull(c);
            return c;
        }

        /// <summary>
        /// A client with a new solution of its own, open.
        /// </summary>
        private VCClientBizLogicImpl Opened(out EnVCSolution sln)
        {
            // The GUID suffix in "N" format keeps each solution name distinct on the shared
            // server.
            VCClientBizLogicImpl c = F.OpenNewSolution(new EnVCSolution { Name = "方案" + Guid.NewGuid().ToString("N") });
            // The solution is read back from NowSolution, so the caller gets it as the client
            // reports it after opening, not the request object passed in.
            sln = c.NowSolution;
            return c;
        }

        [Fact]
        public void WrongPasswordFailsLoginWithItsTextAndTheRightOneGivesTheUser()
        {
            VCClientBizLogicImpl c = F.Client();
            // The version check is answered before any login.
            Assert.True(c.CheckServiceVersion().Value);

            // A refused login gives a null Value, the server's message in Text, and leaves
            // LoginInfo null.
            var bad = c.Login("admin", "wrong");
            Assert.Null(bad.Value);
            Assert.Equal("登录名或口令错误", bad.Text);
            Assert.Null(c.LoginInfo);

            // After a successful login the user is also reachable through User, which carries the
            // customer name.
            Assert.Equal("管理员", c.Login("admin", "admin").Value.User.Name);
            Assert.Equal("示范学校", c.User.CustomerName);
        }

        [Fact]
        public void AnAddressThatAnswersNothingFailsOnTheFirstCall()
        {
            // The constructor returns without contacting the address; only the first call reaches
            // the port that answers nothing, and that call throws.
            var c = new VCClientBizLogicImpl(new WSAdapterImpl("http://localhost:" + ServerFixture.FreePort() + "/VC4WS"), "4.1", null);
            Assert.ThrowsAny<Exception>(() => c.CheckServiceVersion());
        }

        [Fact]
        public void GradeAddedInTheOpenSolutionIsListedThereAndNotInAnother()
        {
            VCClientBizLogicImpl c = Opened(out EnVCSolution first);
            // The second solution is added but not opened, so the grade below still goes into the
            // first one.
            EnVCSolution other = c.SolutionMng.AddSolution(new EnVCSolution { Name = "另一方案" }).Value;

            Assert.NotNull(c.BaseDataMng.GradeMng.Add(new EnVCGrade { Name = "高一" }).Value);
            Assert.Equal(new[] { "高一" }, c.BaseDataMng.GradeMng.ListGrade().Select(x => x.Name));
            // A name that differs only by a trailing space is still refused as a duplicate, and
            // the refusal arrives in Text.
            Assert.Equal("年级名称重复: 高一", c.BaseDataMng.GradeMng.Add(new EnVCGrade { Name = "高一 " }).Text);

            // Grade lists follow the open solution, so after switching the list is empty.
            c.OpenSolution(other);
            Assert.Empty(c.BaseDataMng.GradeMng.ListGrade());
        }

        [Fact]
        public void QuerySolutionListsOnlyTheUsersOwnSolutions()
        {
            VCClientBizLogicImpl admin = LoggedIn("admin", "admin");
            VCClientBizLogicImpl teacher = LoggedIn("teacher", "t1");
            admin.SolutionMng.AddSolution(new EnVCSolution { Name = "管理员的方案" });
            teacher.SolutionMng.AddSolution(new EnVCSolution { Name = "教师的方案" });

            // Although the admin added a solution on the same server, the teacher's query returns
            // only the teacher's own.
            IList<EnVCSolution> list = teacher.SolutionMng.QuerySolution(null);

            Assert.Equal(new[] { "教师的方案" }, list.Select(x => x.Name));
        }

        [Fact]
        public void SecondClientSeesWhatTheFirstSavedAfterItsReLoadBuf()
        {
            // Two separate clients for the same user on the same solution, each with its own
            // buffer of base data.
            VCClientBizLogicImpl first = Opened(out EnVCSolution sln);
            VCClientBizLogicImpl second = LoggedIn("admin", "admin");
            second.OpenSolution(sln);

            first.BaseDataMng.CourseMng.Add(new EnVCCourse { Name = "物理" });
            // The add has reached the server, but the second client's buffer was filled when it
            // opened the solution, so it still lists nothing.
            Assert.Empty(second.BaseDataMng.CourseMng.ListCourse());

            second.BaseDataMng.ReLoadBuf();
            // ReLoadBuf fetches base data from the server again, after which the course appears.
            Assert.Equal(new[] { "物理" }, second.BaseDataMng.CourseMng.ListCourse().Select(x => x.Name));
        }

        [Fact]
        public void GradeLessonGivesEachSquadItsLessonWithDoubleAndSingleActs()
        {
            VCClientBizLogicImpl c = Opened(out EnVCSolution sln);
            EnVCGrade grade = c.BaseDataMng.GradeMng.Add(new EnVCGrade { Name = "高一" }).Value;
            c.BaseDataMng.SquadMng.Add(new EnVCSquad { Name = "1班", GradeId = grade.AutoId });
            c.BaseDataMng.SquadMng.Add(new EnVCSquad { Name = "2班", GradeId = grade.AutoId });
            EnVCCourse course = c.BaseDataMng.CourseMng.Add(new EnVCCourse { Name = "数学" }).Value;

            // Five periods with one double: the double is one act covering two periods, leaving 5
            // − 2 = 3 single acts, so each squad gets 1 double and 3 singles as asserted below.
            c.LessonMng.SetGradeLesson(new List<EnVCGradeLesson> { new EnVCGradeLesson { GradeId = grade.AutoId, CourseId = course.AutoId, LessonActCount = 5, DblLessonActCount = 1 } });

            // One squad lesson per squad of the grade, two squads here.
            Assert.Equal(2, c.LessonMng.ListNotCommonLsn().Count);
            IList<EnVCLessonAct> acts = c.LessonMng.ListSquadLessonAct();
            // Grouping by SquadLessonId makes one group per squad lesson, so each array has one
            // entry per squad.
            Assert.Equal(new[] { 1, 1 }, acts.Where(x => x.IsDblLessonAct).GroupBy(x => x.SquadLessonId).Select(x => x.Count()));
            Assert.Equal(new[] { 3, 3 }, acts.Where(x => !x.IsDblLessonAct).GroupBy(x => x.SquadLessonId).Select(x => x.Count()));
            // Once a lesson uses the course, removing it is refused with the message in Text.
            Assert.Equal("课程 数学 已被课务使用，不能删除", c.BaseDataMng.CourseMng.Remove(course).Text);
        }

        [Fact]
        public void RemovingAGradeRemovesItsSquadsOnTheServer()
        {
            VCClientBizLogicImpl c = Opened(out EnVCSolution sln);
            EnVCGrade grade = c.BaseDataMng.GradeMng.Add(new EnVCGrade { Name = "高二" }).Value;
            c.BaseDataMng.SquadMng.Add(new EnVCSquad { Name = "3班", GradeId = grade.AutoId });

            // The removal succeeds even though the grade still has a squad.
            Assert.True(c.BaseDataMng.GradeMng.Remove(grade).Value);

            // Reloading shows the squad is gone on the server, not just from this client's buffer.
            c.BaseDataMng.ReLoadBuf();
            Assert.Empty(c.BaseDataMng.SquadMng.ListSquad());
        }

        [Fact]
        public void CloneCarriesTheDataAndTheActsHandedIn()
        {
            VCClientBizLogicImpl c = Opened(out EnVCSolution sln);
            EnVCSquad squad = c.BaseDataMng.SquadMng.Add(new EnVCSquad { Name = "4班" }).Value;
            // A self-study common lesson with a count of 1 yields exactly one act, which the
            // Single below relies on.
            c.LessonMng.AddCommonLesson(new EnVCSquadLesson { LessonKind = LessonKind.SelfStudy, LessonActCount = 1, Squad1Id = squad.AutoId });
            EnVCLessonAct act = c.LessonMng.ListSquadLessonAct().Single();
            // The time is changed only on the client-side act that is handed to CloneSolution, so
            // the copy takes this time rather than the stored one.
            act.TimeValue = 112;

            EnVCSolution copy = c.SolutionMng.CloneSolution(c.NowSolution, "副本", new List<EnVCLessonAct> { act }).Value;
            c.OpenSolution(copy);

            Assert.Equal("4班", c.BaseDataMng.SquadMng.ListSquad().Single().Name);
            EnVCLessonAct copied = c.LessonMng.ListSquadLessonAct().Single();
            Assert.Equal(112, copied.TimeValue);
            // The copied act gets a new id and points at the copy's own common lesson, not at the
            // original's.
            Assert.NotEqual(act.AutoId, copied.AutoId);
            Assert.Equal(c.LessonMng.ListCommonLesson().Single().AutoId, copied.SquadLessonId);
        }
    }
}
