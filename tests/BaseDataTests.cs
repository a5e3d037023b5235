/*
 * Exercises the client's base-data managers and forms against the server held by ServerFixture.
 * The fixture is shared by the whole class, and each test works on the solution the constructor
 * opens through it. Tests set up data by calling the managers under Bd directly. They then either
 * check the managers' lists or drive real WinForms forms through Dialogs.Answer, which records
 * message-box titles in Boxes. Several lists are checked both before and after ReLoadBuf, so the
 * client's buffer and the data read back from the server must agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientApp.BaseDataMng;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using Xunit;
using static SimpleVC.Tests.Dialogs;

namespace SimpleVC.Tests
{
    /// <summary>
    /// xUnit does not run test classes of one collection in parallel, which matters here because
    /// the forms and VCApp are static, process-wide state.
    /// </summary>
    [Collection("VCApp")]
    public class BaseDataTests : IClassFixture<ServerFixture>
    {
        readonly IBaseDataMng_Client Bd;
        readonly ServerFixture Server;
        /// <summary>
        /// Titles of the message boxes answered by Dialogs.Box, in the order they appeared; xUnit
        /// builds a new instance for each test, so the list starts empty in every test.
        /// </summary>
        readonly List<string> Boxes = new List<string>();

        /// <summary>
        /// xUnit runs the constructor once per test, so every test calls OpenNewSolution again and
        /// uses the BaseDataMng of what it returns, while the ServerFixture itself is shared.
        /// </summary>
        public BaseDataTests(ServerFixture server)
        {
            Server = server;
            Bd = server.OpenNewSolution(new EnVCSolution { Name = "基础数据" }).BaseDataMng;
        }

        [Fact]
        public void Grade_WithClasses_RefusesADuplicateName_AndTakesItsClassesWhenDeleted()
        {
            EnVCGrade grade = Bd.GradeMng.Add(new EnVCGrade { Name = "初一" }).Value;
            Bd.SquadMng.Add(new EnVCSquad { Name = "初一(1)班", GradeId = grade.AutoId });
            Bd.SquadMng.Add(new EnVCSquad { Name = "初一(2)班", GradeId = grade.AutoId });
            // A class with no GradeId, which must outlive the deletion of the grade.
            Bd.SquadMng.Add(new EnVCSquad { Name = "无年级班" });

            // GradeEditFm asks IsExist before it saves; the server refuses the same name as well
            var same = new EnVCGrade { Name = " 初一 ", SolutionId = grade.SolutionId };
            // The name has spaces around it, so these asserts require both IsExist and the
            // server's Add to compare trimmed names.
            Assert.True(Bd.GradeMng.IsExist(same));
            Assert.Contains("名称重复", Bd.GradeMng.Add(same).Text);

            // Removing the grade must also remove its two classes, leaving only the class without
            // a grade, both in the buffer and after ReLoadBuf.
            Assert.True(Bd.GradeMng.Remove(grade).Value);
            Assert.Equal(new[] { "无年级班" }, Bd.SquadMng.ListSquad().Select(x => x.Name));
            Bd.ReLoadBuf();
            Assert.Equal(new[] { "无年级班" }, Bd.SquadMng.ListSquad().Select(x => x.Name));
            Assert.Empty(Bd.GradeMng.ListGrade());
        }

        [Fact]
        public void Teacher_AddedWithAMainCourse_IsFoundByNameAndCourse()
        {
            EnVCCourse math = Bd.CourseMng.Add(new EnVCCourse { Name = "数学", ShortName = "数学" }).Value;
            Bd.TeacherMng.Add(new EnVCTeacher { Name = "张老师", MainCourse = "数学" });
            Bd.TeacherMng.Add(new EnVCTeacher { Name = "张三", MainCourse = "语文" });

            // With a course given, only the teacher whose MainCourse matches that course's name is
            // returned; with null, both teachers whose name contains the search text match.
            Assert.Equal(new[] { "张老师" }, Bd.TeacherMng.Query("张", math).Select(x => x.Name));
            Assert.Equal(2, Bd.TeacherMng.Query("张", null).Count);
        }

        [Fact]
        public void BaseDataExport_ReadBackByTheImport_AddsOrUpdatesByName()
        {
            long gradeId = Bd.GradeMng.Add(new EnVCGrade { Name = "初二" }).Value.AutoId;
            Bd.SquadMng.Add(new EnVCSquad { Name = "初二(1)班", GradeId = gradeId });
            Bd.TeacherMng.Add(new EnVCTeacher { Name = "李老师", MainCourse = "英语" });
            Bd.CourseMng.Add(new EnVCCourse { Name = "英语", ShortName = "英" });
            Bd.ClassroomMng.Add(new EnVCClassroom { Name = "实验室", TheType = ClassroomType.ProfessionalClassroom });
            // A random file under the temp folder, so repeated runs never reuse an old export.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");

            // BaseDataExportFm binds its four grids on Load and exports what they hold
            using (var fm = new BaseDataExportFm())
            {
                fm.Show();
                // Local function that finds a grid by control name anywhere in the form and
                // returns its bound list, which is what the form exports.
                IList Rows(string grid) => (IList)((DataGridView)fm.Controls.Find(grid, true)[0]).DataSource;
                var lists = new List<IList>
                {
                    Rows("SquadGrid").Cast<EnVCSquad>().Select(x => new EtpSquad { Value = x }).ToList(),
                    Rows("TeacherGrid").Cast<EnVCTeacher>().Select(x => new EtpTeacher { Value = x }).ToList(),
                    Rows("CourseGrid").Cast<EnVCCourse>().Select(x => new EtpCourse { Value = x }).ToList(),
                    Rows("ClassroomGrid").Cast<EnVCClassroom>().Select(x => new EtpClassroom { Value = x }).ToList()
                };
                // All four lists, each of a different Etp type, go into one file.
                Assert.True(VCApp.ExcelImportExport.ExportHeterogeneity(file, lists).Value);
            }
            // The file is read back as BaseDataImportFm does, with a changed teacher and a new class
            IList<IList> read = VCApp.ExcelImportExport.ImportHeterogeneity(file,
                new List<Type> { typeof(EtpSquad), typeof(EtpTeacher), typeof(EtpCourse), typeof(EtpClassroom) }).Value;
            File.Delete(file);
            IList<EtpSquad> squads = VCApp.ExcelImportExport.FindTList<EtpSquad>(read);
            // One extra class in a grade that does not exist yet; the import text below expects
            // two data rows with one imported, so the exported class already stored is not counted
            // as imported.
            squads.Add(new EtpSquad { GradeName = "初三", Name = "初三(1)班" });
            IList<EtpTeacher> teachers = VCApp.ExcelImportExport.FindTList<EtpTeacher>(read);
            // Changing the teacher's MainCourse checks that an import of an existing name updates
            // that row.
            teachers[0].MainCourse = "英语,语文";

            BaseDataComm.ImportClassroom(VCApp.ExcelImportExport.FindTList<EtpClassroom>(read));
            BaseDataComm.ImportCourse(VCApp.ExcelImportExport.FindTList<EtpCourse>(read));
            Assert.Equal("总数据行：2, 成功导入：1", BaseDataComm.ImportSquad(squads).Text);
            BaseDataComm.ImportTeacher(teachers);

            // The imports write to the server, so the buffer is reloaded before checking. Matching
            // by name means the teacher, course and classroom are each found once, not twice.
            Bd.ReLoadBuf();
            var grades = Bd.GradeMng.ListGrade().ToDictionary(x => x.AutoId, x => x.Name);
            // Each class is shown with its grade's name; the new class came with a new grade,
            // which the import must have created.
            Assert.Equal(new[] { "初二(1)班 初二", "初三(1)班 初三" }, Bd.SquadMng.ListSquad().Select(x => x.Name + " " + grades[x.GradeId]));
            Assert.Equal("李老师 英语,语文", Bd.TeacherMng.ListTeacher().Select(x => x.Name + " " + x.MainCourse).Single());
            Assert.Equal("英语 英", Bd.CourseMng.ListCourse().Select(x => x.Name + " " + x.ShortName).Single());
            Assert.Equal(ClassroomType.ProfessionalClassroom, Bd.ClassroomMng.ListClassroom().Single().TheType);
        }

        [Fact]
        public void CourseEdit_AddRefusedByTheServer_StaysOpenWithTheInput()
        {
            // 另一客户端先加了同名课程，本客户端的缓存还不知道，故由服务器拒绝
            Server.OtherClient(VCApp.BizLogic.NowSolution).BaseDataMng.CourseMng.Add(new EnVCCourse { Name = "语文" });
            // Filled in by the form's last step, so the assert can read the text box after the
            // form has closed.
            string stillOpenWith = null;

            // The steps are answered in order: fill the name and press OK, answer the error box
            // raised by the server's refusal, then read the still-open form and close it. Answer
            // fails the test if any step is never reached.
            Answer(() => new CourseEditFm().ShowDialog(),
                On<CourseEditFm>(f => { Set(f, "NameTb", "语文"); ((Button)f.Controls.Find("OkBtn", true)[0]).PerformClick(); }),
                Box(Boxes),
                On<CourseEditFm>(f => { stillOpenWith = f.Controls.Find("NameTb", true)[0].Text; f.Close(); }));

            Assert.Equal(new[] { "错误" }, Boxes);
            Assert.Equal("语文", stillOpenWith);
        }

        [Fact]
        public void CourseMng_DeletingTheSelectedCourses_RemovesTheirRows()
        {
            foreach (string name in new[] { "语文", "数学", "英语", "物理" })
                Bd.CourseMng.Add(new EnVCCourse { Name = name });
            using (var fm = new CourseMngFm())
            {
                fm.Show();
                var grid = (DataGridView)fm.Controls.Find("MainGrid", true)[0];
                // Grid rows follow insertion order, so rows 1 and 3 are the second and fourth
                // courses added.
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                grid.Rows[3].Selected = true;

                // The delete asks for confirmation, which Box answers with Yes.
                Answer(() => ((ToolStrip)fm.Controls.Find("MainTs", true)[0]).Items["DeleteTs"].PerformClick(), Box(Boxes, DialogResult.Yes));

                Assert.Equal(new[] { "语文", "英语" }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((EnVCCourse)r.DataBoundItem).Name));
            }
            // The list read through the client manager agrees with the grid.
            Assert.Equal(new[] { "语文", "英语" }, Bd.CourseMng.ListCourse().Select(x => x.Name));
        }
    }
}
