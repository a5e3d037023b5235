/*
 * Round-trips Etp rows through the Aspose-based Excel import and export. ExportHeterogeneity
 * writes one sheet per list, and ImportHeterogeneity reads them back from a type list in the same
 * order, with FindTList picking out one type's rows. ImportPlane reads a single sheet and reports
 * a missing column in its result text, while GradeLessonImportExportMng.LoadData loads sheets
 * written by BindToExcelImpl into SourceData. Each test writes its own temp file and deletes it at
 * the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Evrinia.SimpleVC.ClientApp.BaseDataMng;
using Evrinia.SimpleVC.ClientApp.LessonMngV3;
using TorsaRen.BindToExcel_Aspose;
using TorsaRen.ExcelImportExportImpl_Aspose;
using Xunit;

namespace SimpleVC.Tests
{
    public class ExcelImportExportTests
    {
        /// <summary>
        /// A random name under the temp folder keeps the test files from colliding.
        /// </summary>
        private static string NewFile() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");

        [Fact]
        public void BaseData_ExportedAndImportedAgain_GivesBackTheSameRowsOnEachSheet()
        {
            var excel = new ExcelImportExportImpl();
            var squads = new List<EtpSquad>
            {
                new EtpSquad { GradeName = "初一", Name = "初一(1)班", ShortName = "1班", Sequence = "01" },
                new EtpSquad { GradeName = "初二", Name = "初二(1)班", ShortName = "1班", Sequence = "2" }
            };
            var teachers = new List<EtpTeacher> { new EtpTeacher { Name = "张老师", MainCourse = "语文", Sequence = "1" } };
            var classrooms = new List<EtpClassroom> { new EtpClassroom { Name = "101", TheTypeText = "专业教室" } };
            string file = NewFile();

            // The course list is empty, as in the template: its sheet still gets its header row.
            Assert.True(excel.ExportHeterogeneity(file, new List<IList> { squads, teachers, new List<EtpCourse>(), classrooms }).Value);
            // The type list follows the export's list order, one type per sheet.
            var imported = excel.ImportHeterogeneity(file,
                new List<Type> { typeof(EtpSquad), typeof(EtpTeacher), typeof(EtpCourse), typeof(EtpClassroom) });

            // Fields are joined into one string per row so order and values compare at once; "01"
            // comes back as "01", so the leading zero survives the round trip.
            Assert.Equal(squads.Select(x => x.GradeName + x.Name + x.ShortName + x.Sequence),
                excel.FindTList<EtpSquad>(imported.Value).Select(x => x.GradeName + x.Name + x.ShortName + x.Sequence));
            Assert.Equal(teachers.Select(x => x.Name + x.MainCourse + x.Sequence),
                excel.FindTList<EtpTeacher>(imported.Value).Select(x => x.Name + x.MainCourse + x.Sequence));
            Assert.Empty(excel.FindTList<EtpCourse>(imported.Value));
            var classroom = excel.FindTList<EtpClassroom>(imported.Value).Single();
            // A field left unset on export reads back as null.
            Assert.Equal(new[] { "101", null, "专业教室" }, new[] { classroom.Name, classroom.Sequence, classroom.TheTypeText });
            File.Delete(file);
        }

        [Fact]
        public void ImportPlane_SheetLackingARequiredColumn_FailsNamingTheColumn()
        {
            var data = new DataSet();
            // The sheet has the name and type columns but no 次序 column.
            var table = data.Tables.Add("教室");
            table.Columns.Add("教室名称");
            table.Columns.Add("类型(填：专业教室 或 共享教室)");
            table.Rows.Add("101", "专业教室");
            string file = NewFile();
            new BindToExcelImpl().DataSetToExcel(data, file);

            // The failure shows as a null Value, with the missing column named in Text.
            var result = new ExcelImportExportImpl().ImportPlane<EtpClassroom>(file);

            Assert.Null(result.Value);
            Assert.Contains("次序", result.Text);
            File.Delete(file);
        }

        [Fact]
        public void GradeLessonLoadData_ReadsTheSheetsThatBindToExcelWrote()
        {
            var data = new DataSet();
            // Sheet names come from the manager's own constants, so LoadData finds them.
            var grades = data.Tables.Add(GradeLessonImportExportMng.GradeCorseActCount);
            grades.Columns.Add("年级");
            grades.Columns.Add("语文");
            grades.Rows.Add("初一", "6");
            var squads = data.Tables.Add(GradeLessonImportExportMng.SquadCorseTeacher);
            squads.Columns.Add("年级");
            squads.Columns.Add("班级全称");
            squads.Columns.Add("语文");
            squads.Rows.Add("初一", "初一(1)班", "张老师");
            string file = NewFile();
            new BindToExcelImpl().DataSetToExcel(data, file);
            var mng = new GradeLessonImportExportMng();

            Assert.True(mng.LoadData(file).Value);

            // SourceData keeps the sheet order written: grade counts first, squad teachers second.
            Assert.Equal("6", mng.SourceData.Tables[0].Rows[0]["语文"].ToString());
            Assert.Equal("初一(1)班", mng.SourceData.Tables[1].Rows[0]["班级全称"]);
            Assert.Equal("张老师", mng.SourceData.Tables[1].Rows[0]["语文"]);
            File.Delete(file);
        }
    }
}
