/*
 * Shows classrooms, courses, squads and teachers in four read-only grids and writes all four to
 * one Excel file when the user clicks export. On load, a grid binding is built for each entity
 * type and filled from the business-logic layer. Before binding, each squad gets its grade name
 * from a grade lookup. On export, each binding's DataSource is read back, every row is wrapped in
 * a matching Etp object, and the four lists go to a single heterogeneous export call. The result
 * is reported to the user as either an info message or an error message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    public partial class BaseDataExportFm : Form
    {
        /// <summary>
        /// These bindings are created in Load, not in the constructor, so they are null until the
        /// form has loaded; ExportTs_Click reads their DataSource.
        /// </summary>
        private IGridViewBind<EnVCClassroom> ClassroomBind;
        private IGridViewBind<EnVCCourse> CourseBind;
        private IGridViewBind<EnVCSquad> SquadBind;
        private IGridViewBind<EnVCTeacher> TeacherBind;

        protected ToolStrip MainTs;
        private ToolStripButton ExportTs;
        private TabControl tabControl1;
        private TabPage SquadTp;
        private TabPage TeacherTp;
        protected DataGridView SquadGrid;
        protected DataGridView TeacherGrid;
        private TabPage CourseTp;
        protected DataGridView CourseGrid;
        private TabPage ClassroomTp;
        protected DataGridView ClassroomGrid;
        private System.ComponentModel.IContainer components = null;


        public BaseDataExportFm()
        {
            InitializeComponent();
        }


        private void BaseDataExportFm_Load(object sender, EventArgs e)
        {
            ClassroomBind = new GridViewBind<EnVCClassroom>(ClassroomGrid, VCApp.UserConfig, VCApp.BindToExcel);
            CourseBind = new GridViewBind<EnVCCourse>(CourseGrid, VCApp.UserConfig, VCApp.BindToExcel);
            SquadBind = new GridViewBind<EnVCSquad>(SquadGrid, VCApp.UserConfig, VCApp.BindToExcel);
            TeacherBind = new GridViewBind<EnVCTeacher>(TeacherGrid, VCApp.UserConfig, VCApp.BindToExcel);

            ClassroomBind.Binding(VCApp.BizLogic.BaseDataMng.ClassroomMng.ListClassroom());
            CourseBind.Binding(VCApp.BizLogic.BaseDataMng.CourseMng.ListCourse());
            // 班级的年级名称按GradeId填写，导出后再导入时班级仍归其年级
            IList<EnVCSquad> squads = VCApp.BizLogic.BaseDataMng.SquadMng.ListSquad();
            // Grades are keyed by AutoId so that each squad's GradeId can be looked up directly
            // instead of searching the grade list.
            IDictionary<long, EnVCGrade> grades = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().ToDictionary(x => x.AutoId);
            // A squad whose GradeId matches no grade keeps whatever GradeName it already had.
            foreach (EnVCSquad sqd in squads) if (grades.ContainsKey(sqd.GradeId)) sqd.GradeName = grades[sqd.GradeId].Name;
            SquadBind.Binding(squads);
            TeacherBind.Binding(VCApp.BizLogic.BaseDataMng.TeacherMng.ListTeacher());

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            // The suggested file name is the current solution's name plus a suffix; an empty or
            // null result stops the method before any list is built.
            string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", VCApp.BizLogic.NowSolution.Name + "_基础数据", null);
            if (string.IsNullOrEmpty(fileName)) return;

            List<EtpClassroom> etpClassroomList = new List<EtpClassroom>();
            // Export reads the rows held by each binding, so squads carry the GradeName that was
            // filled in during Load.
            foreach (EnVCClassroom ec in ClassroomBind.DataSource) etpClassroomList.Add(new EtpClassroom() { Value = ec });
            List<EtpCourse> etpCourseList = new List<EtpCourse>();
            foreach (EnVCCourse ec in CourseBind.DataSource) etpCourseList.Add(new EtpCourse() { Value = ec });
            List<EtpSquad> etpSquadList = new List<EtpSquad>();
            foreach (EnVCSquad ec in SquadBind.DataSource) etpSquadList.Add(new EtpSquad() { Value = ec });
            List<EtpTeacher> etpTeacherList = new List<EtpTeacher>();
            foreach (EnVCTeacher ec in TeacherBind.DataSource) etpTeacherList.Add(new EtpTeacher() { Value = ec });

            List<IList> list = new List<IList>();
            // The lists are added in the same order as the tabs (squad, teacher, course,
            // classroom), which differs from the order they were built above.
            list.Add(etpSquadList); list.Add(etpTeacherList); list.Add(etpCourseList); list.Add(etpClassroomList);

            ValueText<bool> vt =
                VCApp.ExcelImportExport.ExportHeterogeneity(fileName, list);
            // When vt.Value is true, the chosen path is shown; otherwise vt.Text holds the failure
            // message.
            if (vt.Value) ExUI.ShowInfo("成功导出基础数据到文件：" + fileName);
            else ExUI.ShowErrInfo("导出基础数据失败，信息：" + vt.Text);
        }
    }
}
