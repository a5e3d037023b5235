/*
 * A Windows Forms dialog for base data. It can write an empty spreadsheet template for squads,
 * teachers, courses and classrooms. It can also read a filled-in file into four list fields and
 * show those rows in read-only grids. When the dialog closes with OK, it passes the same fields to
 * the import routines. The four fields are the only state shared between the handlers: loading
 * writes them, and SetControlEnabled and the closing handler read them.
 */
#region



using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using static Evrinia.K12EM.Model.EMCommon;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

#endregion

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// Exports a blank template, loads four kinds of base data from a filled-in file into preview
    /// grids, and imports them only when the window closes through the import button.
    /// </summary>
    public class BaseDataImportFm : Form
    {
        private IContainer components = null;
        private ToolStrip toolStrip2;
        private ToolStripButton LoadDataTs;
        private ToolStripButton ExportTempletTs;
        private TabControl tabControl1;
        private TabPage SquadTp;
        protected DataGridView SquadGrid;
        private TabPage TeacherTp;
        protected DataGridView TeacherGrid;
        private TabPage CourseTp;
        protected DataGridView CourseGrid;
        private TabPage ClassroomTp;
        protected DataGridView ClassroomGrid;
        private Panel panel1;
        private Button OKBtn;
        private Button CancelBtn;

        public BaseDataImportFm()
        {
            InitializeComponent();
        }

        #region Fields

        /// <summary>
        /// These lists stay null until a file loads, and a type can still be null after loading, so
        /// every reader checks for null.
        /// </summary>
        private IList<EtpClassroom> EtpClassroomList;
        private IList<EtpCourse> EtpCourseList;
        private IList<EtpSquad> EtpSquadList;
        private IList<EtpTeacher> EtpTeacherList;

        #endregion

        /// <summary>
        /// Frees components only on an explicit dispose, not from a finalizer, then lets the base
        /// form release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form. Each tab holds one grid with no user add, delete or edit. The OK and
        /// Cancel buttons close a modal show through their DialogResult values. The tab control is
        /// added first and the toolbar last, so docking places the toolbar at the top and the panel
        /// at the bottom, and the tab control fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BaseDataImportFm));
            toolStrip2 = new ToolStrip();
            LoadDataTs = new ToolStripButton();
            ExportTempletTs = new ToolStripButton();
            tabControl1 = new TabControl();
            SquadTp = new TabPage();
            SquadGrid = new DataGridView();
            TeacherTp = new TabPage();
            TeacherGrid = new DataGridView();
            CourseTp = new TabPage();
            CourseGrid = new DataGridView();
            ClassroomTp = new TabPage();
            ClassroomGrid = new DataGridView();
            panel1 = new Panel();
            OKBtn = new Button();
            CancelBtn = new Button();
            toolStrip2.SuspendLayout();
            tabControl1.SuspendLayout();
            SquadTp.SuspendLayout();
            ((ISupportInitialize)SquadGrid).BeginInit();
            TeacherTp.SuspendLayout();
            ((ISupportInitialize)TeacherGrid).BeginInit();
            CourseTp.SuspendLayout();
            ((ISupportInitialize)CourseGrid).BeginInit();
            ClassroomTp.SuspendLayout();
            ((ISupportInitialize)ClassroomGrid).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new ToolStripItem[] { LoadDataTs, ExportTempletTs });
            toolStrip2.Location = new Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(632, 25);
            toolStrip2.TabIndex = 1;
            toolStrip2.Text = "toolStrip2";
            // 
            // LoadDataTs
            // 
            LoadDataTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            LoadDataTs.Image = (Image)resources.GetObject("LoadDataTs.Image");
            LoadDataTs.ImageTransparentColor = Color.Magenta;
            LoadDataTs.Name = "LoadDataTs";
            LoadDataTs.Size = new Size(57, 22);
            LoadDataTs.Text = "装载文件";
            LoadDataTs.Click += LoadDataTs_Click;
            // 
            // ExportTempletTs
            // 
            ExportTempletTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ExportTempletTs.Image = (Image)resources.GetObject("ExportTempletTs.Image");
            ExportTempletTs.ImageTransparentColor = Color.Magenta;
            ExportTempletTs.Name = "ExportTempletTs";
            ExportTempletTs.Size = new Size(81, 22);
            ExportTempletTs.Text = "导出模版文件";
            ExportTempletTs.Click += ExportTempletTs_Click;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(SquadTp);
            tabControl1.Controls.Add(TeacherTp);
            tabControl1.Controls.Add(CourseTp);
            tabControl1.Controls.Add(ClassroomTp);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 25);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(632, 375);
            tabControl1.TabIndex = 17;
            // 
            // SquadTp
            // 
            SquadTp.Controls.Add(SquadGrid);
            SquadTp.Location = new Point(4, 21);
            SquadTp.Name = "SquadTp";
            SquadTp.Padding = new Padding(3);
            SquadTp.Size = new Size(624, 350);
            SquadTp.TabIndex = 0;
            SquadTp.Text = "班级";
            SquadTp.UseVisualStyleBackColor = true;
            // 
            // SquadGrid
            // 
            SquadGrid.AllowUserToAddRows = false;
            SquadGrid.AllowUserToDeleteRows = false;
            SquadGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            SquadGrid.Dock = DockStyle.Fill;
            SquadGrid.Location = new Point(3, 3);
            SquadGrid.Name = "SquadGrid";
            SquadGrid.ReadOnly = true;
            SquadGrid.RowTemplate.Height = 23;
            SquadGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            SquadGrid.Size = new Size(618, 344);
            SquadGrid.TabIndex = 12;
            // 
            // TeacherTp
            // 
            TeacherTp.Controls.Add(TeacherGrid);
            TeacherTp.Location = new Point(4, 21);
            TeacherTp.Name = "TeacherTp";
            TeacherTp.Padding = new Padding(3);
            TeacherTp.Size = new Size(624, 350);
            TeacherTp.TabIndex = 1;
            TeacherTp.Text = "教师";
            TeacherTp.UseVisualStyleBackColor = true;
            // 
            // TeacherGrid
            // 
            TeacherGrid.AllowUserToAddRows = false;
            TeacherGrid.AllowUserToDeleteRows = false;
            TeacherGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            TeacherGrid.Dock = DockStyle.Fill;
            TeacherGrid.Location = new Point(3, 3);
            TeacherGrid.Name = "TeacherGrid";
            TeacherGrid.ReadOnly = true;
            TeacherGrid.RowTemplate.Height = 23;
            TeacherGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TeacherGrid.Size = new Size(425, 317);
            TeacherGrid.TabIndex = 13;
            // 
            // CourseTp
            // 
            CourseTp.Controls.Add(CourseGrid);
            CourseTp.Location = new Point(4, 21);
            CourseTp.Name = "CourseTp";
            CourseTp.Padding = new Padding(3);
            CourseTp.Size = new Size(624, 350);
            CourseTp.TabIndex = 2;
            CourseTp.Text = "课程";
            CourseTp.UseVisualStyleBackColor = true;
            // 
            // CourseGrid
            // 
            CourseGrid.AllowUserToAddRows = false;
            CourseGrid.AllowUserToDeleteRows = false;
            CourseGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            CourseGrid.Dock = DockStyle.Fill;
            CourseGrid.Location = new Point(3, 3);
            CourseGrid.Name = "CourseGrid";
            CourseGrid.ReadOnly = true;
            CourseGrid.RowTemplate.Height = 23;
            CourseGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CourseGrid.Size = new Size(425, 317);
            CourseGrid.TabIndex = 13;
            // 
            // ClassroomTp
            // 
            ClassroomTp.Controls.Add(ClassroomGrid);
            ClassroomTp.Location = new Point(4, 21);
            ClassroomTp.Name = "ClassroomTp";
            ClassroomTp.Padding = new Padding(3);
            ClassroomTp.Size = new Size(624, 350);
            ClassroomTp.TabIndex = 3;
            ClassroomTp.Text = "场地";
            ClassroomTp.UseVisualStyleBackColor = true;
            // 
            // ClassroomGrid
            // 
            ClassroomGrid.AllowUserToAddRows = false;
            ClassroomGrid.AllowUserToDeleteRows = false;
            ClassroomGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ClassroomGrid.Dock = DockStyle.Fill;
            ClassroomGrid.Location = new Point(3, 3);
            ClassroomGrid.Name = "ClassroomGrid";
            ClassroomGrid.ReadOnly = true;
            ClassroomGrid.RowTemplate.Height = 23;
            ClassroomGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ClassroomGrid.Size = new Size(425, 317);
            ClassroomGrid.TabIndex = 13;
            // 
            // panel1
            // 
            panel1.Controls.Add(OKBtn);
            panel1.Controls.Add(CancelBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 400);
            panel1.Name = "panel1";
            panel1.Size = new Size(632, 53);
            panel1.TabIndex = 18;
            // 
            // OKBtn
            // 
            OKBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            OKBtn.DialogResult = DialogResult.OK;
            OKBtn.Location = new Point(395, 20);
            OKBtn.Name = "OKBtn";
            OKBtn.Size = new Size(75, 21);
            OKBtn.TabIndex = 1;
            OKBtn.Text = "导入";
            OKBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            CancelBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.Location = new Point(508, 20);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.Size = new Size(75, 21);
            CancelBtn.TabIndex = 0;
            CancelBtn.Text = "取消";
            CancelBtn.UseVisualStyleBackColor = true;
            // 
            // BaseDataImportFm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(632, 453);
            Controls.Add(tabControl1);
            Controls.Add(panel1);
            Controls.Add(toolStrip2);
            MinimizeBox = false;
            MinimumSize = new Size(640, 480);
            Name = "BaseDataImportFm";
            Text = "基础数据导入";
            FormClosing += BaseDataImportFm_FormClosing;
            Load += BaseDataImportFm_Load;
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            tabControl1.ResumeLayout(false);
            SquadTp.ResumeLayout(false);
            ((ISupportInitialize)SquadGrid).EndInit();
            TeacherTp.ResumeLayout(false);
            ((ISupportInitialize)TeacherGrid).EndInit();
            CourseTp.ResumeLayout(false);
            ((ISupportInitialize)CourseGrid).EndInit();
            ClassroomTp.ResumeLayout(false);
            ((ISupportInitialize)ClassroomGrid).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }


        private void BaseDataImportFm_Load(object sender, EventArgs e)
        {
            // At first load every list is null, so the import button starts disabled.
            SetControlEnabled();
            // The created object is not kept in a field.
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        /// <summary>
        /// Writes a template by handing four empty typed lists to the spreadsheet exporter. It
        /// reports the exporter's outcome through its bool Value and message Text.
        /// </summary>
        private void ExportTempletTs_Click(object sender, EventArgs e)
        {
            var file = ExIO.GetSaveFileName(
                "xls files(*.xls)|*.xls|All files(*.*)|*.*", Product.ProductName_VC4 + "_基础数据模版", null);
            // An empty or null path ends the handler without writing a file.
            if (string.IsNullOrEmpty(file))
            {
                return;
            }
            var classrooms = new List<EtpClassroom>();
            var courses = new List<EtpCourse>();
            var squads = new List<EtpSquad>();
            var teachers = new List<EtpTeacher>();

            // Same order as the type list in LoadDataTs_Click. The lists are empty, so only their
            // element types shape the template.
            var lists = new List<IList>();
            lists.Add(squads);
            lists.Add(teachers);
            lists.Add(courses);
            lists.Add(classrooms);

            ValueText<bool> result = VCApp.ExcelImportExport.ExportHeterogeneity(file, lists);
            if (result.Value)
            {
                ExUI.ShowInfo("成功创建基础数据模版文件：" + file);
            }
            else
            {
                ExUI.ShowErrInfo("创建基础数据模版文件，信息：" + result.Text);
            }
        }

        /// <summary>
        /// Reads a chosen file into the four fields, converts each row to the entity the grid
        /// shows, and rebinds all four grids. It then re-evaluates the import button.
        /// </summary>
        private void LoadDataTs_Click(object sender, EventArgs e)
        {
            var file = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", null, null);
            if (string.IsNullOrEmpty(file))
            {
                return;
            }
            // The type order matches the template list order in ExportTempletTs_Click.
            var types = new List<Type>();
            types.Add(typeof(EtpSquad));
            types.Add(typeof(EtpTeacher));
            types.Add(typeof(EtpCourse));
            types.Add(typeof(EtpClassroom));

            ValueText<IList<IList>> imported = VCApp.ExcelImportExport.ImportHeterogeneity(file, types);
            // On failure the lists and grids from any earlier load are left as they were.
            if (imported.Value == null)
            {
                ExUI.ShowErrInfo("装载基础数据失败，信息：" + imported.Text);
                return;
            }

            // Each type's rows are picked out of the result by type. A type that is missing from
            // the result leaves its field null, which the checks below handle.
            EtpClassroomList = VCApp.ExcelImportExport.FindTList<EtpClassroom>(imported.Value);
            EtpCourseList = VCApp.ExcelImportExport.FindTList<EtpCourse>(imported.Value);
            EtpSquadList = VCApp.ExcelImportExport.FindTList<EtpSquad>(imported.Value);
            EtpTeacherList = VCApp.ExcelImportExport.FindTList<EtpTeacher>(imported.Value);

            // A null field leaves its list empty, so its grid is still rebound, only with no rows.
            var classrooms = new List<EnVCClassroom>();
            var courses = new List<EnVCCourse>();
            var squads = new List<EnVCSquad>();
            var teachers = new List<EnVCTeacher>();
            if (EtpClassroomList != null)
            {
                foreach (var classroom in EtpClassroomList)
                {
                    classrooms.Add(classroom.Value);
                }
            }
            if (EtpCourseList != null)
            {
                foreach (var course in EtpCourseList)
                {
                    courses.Add(course.Value);
                }
            }
            if (EtpSquadList != null)
            {
                foreach (var squad in EtpSquadList)
                {
                    var value = squad.Value;
                    // The grade name is copied from the import row onto the entity shown in the
                    // grid.
                    value.GradeName = squad.GradeName;
                    squads.Add(value);
                }
            }
            if (EtpTeacherList != null)
            {
                foreach (var teacher in EtpTeacherList)
                {
                    teachers.Add(teacher.Value);
                }
            }
            // New binds on every load replace whatever the grids showed before.
            var classroomBind = new GridViewBind<EnVCClassroom>(ClassroomGrid, VCApp.UserConfig, VCApp.BindToExcel);
            var courseBind = new GridViewBind<EnVCCourse>(CourseGrid, VCApp.UserConfig, VCApp.BindToExcel);
            var squadBind = new GridViewBind<EnVCSquad>(SquadGrid, VCApp.UserConfig, VCApp.BindToExcel);
            var teacherBind = new GridViewBind<EnVCTeacher>(TeacherGrid, VCApp.UserConfig, VCApp.BindToExcel);

            // All four grids are bound even when empty, so stale rows from an earlier file are
            // cleared.
            classroomBind.Binding(classrooms);
            courseBind.Binding(courses);
            squadBind.Binding(squads);
            teacherBind.Binding(teachers);
            // Must run after the fields are assigned, because it reads only the fields. For
            // example, rows loaded only for teachers still enable the button.
            SetControlEnabled();
        }

        /// <summary>
        /// Example: classrooms null, courses with 0 rows, squads with 3 rows and teachers null
        /// gives false || false || true || false, so the button is enabled. With every list null or
        /// empty it stays disabled.
        /// </summary>
        private void SetControlEnabled()
        {
            // The button is enabled when at least one list has rows; && binds tighter than ||, so
            // each null check guards its own Count.
            OKBtn.Enabled = EtpClassroomList != null && EtpClassroomList.Count > 0 ||
                            EtpCourseList != null && EtpCourseList.Count > 0 ||
                            EtpSquadList != null && EtpSquadList.Count > 0 ||
                            EtpTeacherList != null && EtpTeacherList.Count > 0;
        }

        /// <summary>
        /// Runs on every close and never sets e.Cancel, so the window always closes, even after an
        /// import reports a problem.
        /// </summary>
        private void BaseDataImportFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the import button sets OK. Cancel or closing the window imports nothing.
            if (DialogResult != DialogResult.OK)
            {
                return;
            }
            // Imports run in a fixed order: classrooms, courses, squads, then teachers. Null lists
            // are skipped, but empty ones are still passed on. Each result is shown.
            string info = "";
            if (EtpClassroomList != null)
            {
                // Only the Text of each result is used. One import's outcome does not stop the
                // ones after it.
                info += "\n场地：" + BaseDataComm.ImportClassroom(EtpClassroomList).Text;
            }
            if (EtpCourseList != null)
            {
                info += "\n课程：" + BaseDataComm.ImportCourse(EtpCourseList).Text;
            }
            if (EtpSquadList != null)
            {
                info += "\n班级：" + BaseDataComm.ImportSquad(EtpSquadList).Text;
            }
            if (EtpTeacherList != null)
            {
                info += "\n教师：" + BaseDataComm.ImportTeacher(EtpTeacherList).Text;
            }

            // Example: if only the classroom and squad lists are non-null, the message holds the
            // title followed by two lines, one for classrooms and then one for squads.
            ExUI.ShowInfo("基础数据导入" + info);
        }
    }
}
