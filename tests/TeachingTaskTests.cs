/*
 * Exercises the teaching-task managers of the client application (grade lessons, fixed lessons,
 * appointed teachers and classrooms, import and export, common lessons) against one ServerFixture
 * shared by the class. The managers are created without arguments, and every effect is read back
 * through Biz, so they work on the solution the constructor opens. xUnit runs the constructor for
 * each test, so each test starts on a new solution with the base data while earlier solutions stay
 * on the server. OtherClient lets a second client change the same solution to provoke refusals.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.LessonMngV3;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// 一个服务器替身，每个测试一个新方案：年级初一的两个班、课程数学、教师张老师
    /// </summary>
    [Collection("VCApp")]
    public class TeachingTaskTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// Set in the constructor, which runs for every test, so each test has its own new solution
        /// although the server is shared.
        /// </summary>
        readonly IVCClientBizLogic Biz;
        readonly ServerFixture Server;

        public TeachingTaskTests(ServerFixture server)
        {
            Server = server;
            Biz = OpenNewSolution();
        }

        /// <summary>
        /// 登录并打开一个新方案；withBaseData时加入基础数据
        /// </summary>
        IVCClientBizLogic OpenNewSolution(bool withBaseData = true)
        {
            // The fixture returns a client whose NowSolution is already the new solution.
            var biz = Server.OpenNewSolution(new EnVCSolution { Name = "课务" });
            if (withBaseData)
            {
                var bd = biz.BaseDataMng;
                long gradeId = bd.GradeMng.Add(new EnVCGrade { Name = "初一" }).Value.AutoId;
                bd.SquadMng.Add(new EnVCSquad { Name = "初一(1)班", GradeId = gradeId });
                bd.SquadMng.Add(new EnVCSquad { Name = "初一(2)班", GradeId = gradeId });
                bd.CourseMng.Add(new EnVCCourse { Name = "数学" });
                bd.TeacherMng.Add(new EnVCTeacher { Name = "张老师" });
                // Synchronizing after the adds lets reads through BaseDataProvider see the grade,
                // squads, course and teacher.
                biz.SynchronizationClientModule();
            }
            return biz;
        }

        /// <summary>
        /// Single holds because each solution gets exactly one grade.
        /// </summary>
        EnVCGrade Grade => Biz.BaseDataMng.BaseDataProvider.ListGrade().Single();

        /// <summary>
        /// 初一数学每周5节、1次连堂
        /// </summary>
        void SaveGradeLesson(int count = 5, int dblCount = 1)
        {
            var mng = new GradeLessonMng();
            // The row for the math course is edited in place and then saved through the same
            // manager.
            var row = mng.Values.Single(x => x.CourseName == "数学");
            row.LessonActCount = count;
            row.DblLessonActCount = dblCount;
            Assert.True(mng.Save().Value);
        }

        [Fact]
        public void GradeLessonCounts_GiveEachSquadItsLessonAndActs()
        {
            SaveGradeLesson();

            // Saving through the manager leaves the lesson manager marked as modified.
            Assert.True(Biz.LessonMng.IsModified);
            var lessons = Biz.LessonMng.ListNotCommonLsn();
            // Two squads, one lesson each with 5 periods; 5 with one double gives 1 double and 3
            // singles, 4 acts per squad, so 8 acts and 2 doubles in all.
            Assert.Equal(2, lessons.Count);
            Assert.All(lessons, x => Assert.Equal(5, x.LessonActCount));
            var acts = Biz.LessonMng.ListSquadLessonAct();
            Assert.Equal(8, acts.Count);
            Assert.Equal(2, acts.Count(x => x.IsDblLessonAct));
        }

        [Fact]
        public void GradeLessonCount_BelowTwiceTheDoubles_IsRefused()
        {
            var mng = new GradeLessonMng();
            var row = mng.Values.Single();
            // Three periods cannot hold two doubles of two periods each, since 2 × 2 = 4 > 3, so
            // the row gets its error text and nothing is stored.
            row.LessonActCount = 3;
            row.DblLessonActCount = 2;

            Assert.False(mng.Save().Value);
            Assert.Equal("课时数错误", row.ErrInfo);
            Assert.Empty(Biz.LessonMng.ListGradeLesson());

            // 服务器拒绝(课程已被另一客户端删除)也报失败
            row.DblLessonActCount = 1;
            // The row is valid now, 3 ≥ 2 × 1, so the failing Save below can only come from the
            // server after the other client removes the course.
            var other = Server.OtherClient(Biz.NowSolution).BaseDataMng;
            Assert.True(other.CourseMng.Remove(other.BaseDataProvider.ListCourse().Single()).Value);
            Assert.False(mng.Save().Value);
        }

        [Fact]
        public void GradeFixedLesson_SetForAGrade_IsReadBack()
        {
            SaveGradeLesson();
            var mng = new GradeFixedLsnMng();
            var acts = mng.GetGradeFixedLesson(Grade);
            // Five periods with one double give four acts, the double listed first.
            Assert.Equal(new[] { true, false, false, false }, acts.Select(x => x.IsDblLessonAct));
            acts[0].TimeValue = 111;
            // Two of the four acts get fixed times; the other two stay at 0.
            acts[2].TimeValue = 324;

            Assert.True(mng.Save().Value);

            var stored = Biz.LessonMng.GetGradeFixedLesson(Grade);
            // Only acts given a time are stored, each with its double flag; joining time and flag
            // into one string lets the order be ignored.
            Assert.Equal(new[] { "111True", "324False" }, stored.Select(x => x.TimeValue + "" + x.IsDblLessonAct).OrderBy(x => x));
            // A new manager shows all four acts again, the two stored times filled in and the rest
            // 0.
            Assert.Equal(new[] { 111, 324, 0, 0 }, new GradeFixedLsnMng().GetGradeFixedLesson(Grade).Select(x => x.TimeValue));
        }

        [Fact]
        public void AppointedTeacher_IsStoredOnTheSquadLesson()
        {
            SaveGradeLesson();
            var teacher = Biz.BaseDataMng.BaseDataProvider.ListTeacher().Single();
            var mng = new AppointTeacherMng();
            // One of the two squad lessons gets the teacher; the other keeps none.
            mng.ViewValues[0].TecherId = teacher.AutoId;

            Assert.True(mng.Save().Value);

            // ReLoadBuf fetches the lessons again, so the check is against what the server stored.
            Biz.LessonMng.ReLoadBuf();
            var lessons = Biz.LessonMng.ListNotCommonLsn();
            // 0 is the Teacher1Id of the lesson left without a teacher.
            Assert.Equal(new[] { teacher.AutoId, 0L }, lessons.Select(x => x.Teacher1Id).OrderByDescending(x => x));
            // The count equals the 5 periods of the one lesson the teacher was given.
            Assert.Equal(5, new AppointTeacherMng().GetTchActCount(teacher));
        }

        [Fact]
        public void AppointedClassroom_RefusedByTheServer_IsSentAgainOnTheNextSave()
        {
            SaveGradeLesson();
            EnVCClassroom room = Biz.BaseDataMng.ClassroomMng.Add(new EnVCClassroom { Name = "实验室" }).Value;
            // Synchronizing first puts the room into this client's buffer, so it can be appointed
            // after the other client has removed it on the server.
            Biz.SynchronizationClientModule();
            var other = Server.OtherClient(Biz.NowSolution).BaseDataMng;
            Assert.True(other.ClassroomMng.Remove(other.BaseDataProvider.ListClassroom().Single()).Value);
            var mng = new AppointClassroomMng();
            mng.ViewValues[0].ClassroomId = room.AutoId;

            // Both saves fail: the refused appointment is sent again on the second save rather
            // than dropped, and no lesson ends up with the room.
            Assert.False(mng.Save().Value);
            Assert.False(mng.Save().Value);
            Assert.All(Biz.LessonMng.ListNotCommonLsn(), x => Assert.Equal(0L, x.Classroom1Id));
        }

        [Fact]
        public void GradeLessonImportFm_LoadStepShowsItsTextAboveTheButtons()
        {
            using (var fm = new GradeLessonImportFm())
            {
                fm.Show();
                Control load = fm.Controls.Find("LoadDataPanel", true)[0], buttons = fm.Controls.Find("panel1", true)[0];
                // The load panel's bottom must not pass the top of the button panel; both
                // rectangles go into the failure message.
                Assert.True(load.Bottom <= buttons.Top, load.Bounds + " " + buttons.Bounds);
            }
        }

        [Fact]
        public void GradeLessonFile_MadeByTheExport_IsImportedIntoAnEmptySolution()
        {
            // Four periods and no doubles, with a teacher only for the second squad, so the export
            // holds one lesson with a teacher and one without.
            SaveGradeLesson(4, 0);
            var mng = new AppointTeacherMng();
            mng.ViewValues.Single(x => x.SquadName == "初一(2)班").TecherId = Biz.BaseDataMng.BaseDataProvider.ListTeacher().Single().AutoId;
            mng.Save();
            // A random name in the temp folder keeps runs from colliding; the file is deleted once
            // imported.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            Assert.True(VCApp.BindToExcel.DataSetToExcel(GradeLessonImportExportMng.BuildExportData(), file).Value);

            // The second solution has no base data, so the assertions below can only pass if the
            // grade, squads, course and teacher come from the file.
            var biz = OpenNewSolution(false);
            var import = new GradeLessonImportExportMng();
            // LoadData, CheckSourceData and Import are called in this order, each returning its
            // own success flag.
            Assert.True(import.LoadData(file).Value);
            Assert.True(import.CheckSourceData().Value);
            Assert.True(import.Import().Value);
            File.Delete(file);

            biz.SynchronizationClientModule();
            var bd = biz.BaseDataMng.BaseDataProvider;
            Assert.Equal("初一 数学 4", string.Join(";", biz.LessonMng.ListGradeLesson().Select(x =>
                bd.TryGetGrade(x.GradeId).Name + " " + bd.TryGetCourse(x.CourseId).Name + " " + x.LessonActCount)));
            // The first squad has no teacher, so TryGetTeacher gives null and the name after the
            // colon is empty.
            Assert.Equal(new[] { "初一(1)班:", "初一(2)班:张老师" }, biz.LessonMng.ListNotCommonLsn().Select(x =>
                bd.TryGetSquad(x.Squad1Id).Name + ":" + bd.TryGetTeacher(x.Teacher1Id)?.Name).OrderBy(x => x));
        }

        [Fact]
        public void CommonLesson_OverTwoSquads_IsAddedListedAndDeleted()
        {
            var bd = Biz.BaseDataMng.BaseDataProvider;
            var value = new EnVCSquadLesson
            {
                CourseId = bd.ListCourse().Single().AutoId,
                LessonActCount = 2,
                SquadIdList = bd.ListSquad().Select(x => x.AutoId).ToList()
            };

            // One common lesson spans both squads of the grade.
            Assert.NotNull(Biz.LessonMng.AddCommonLesson(value).Value);

            // Single holds because this solution has only the one common lesson.
            var row = new CommonLsnImportExportMng().BuildExportData().Single();
            Assert.Equal("正课 数学 2 初一(1)班 初一(2)班", string.Join(" ", row.LessonKind, row.CourseName, row.LessonCount, row.Squad1Name, row.Squad2Name));
            Biz.LessonMng.DeleteCommonLesson(Biz.LessonMng.ListCommonLesson().Single());
            // After reloading, the deletion is seen to have removed the lesson and its acts on the
            // server.
            Biz.LessonMng.ReLoadBuf();
            Assert.Empty(Biz.LessonMng.ListCommonLesson());
            Assert.Empty(Biz.LessonMng.ListSquadLessonAct());
        }
    }
}
