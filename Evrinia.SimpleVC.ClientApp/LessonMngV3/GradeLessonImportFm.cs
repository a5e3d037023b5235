/*
 * Runs a two-step wizard that imports a grade's lesson arrangement from an Excel file through the
 * manager held in Mng. On the load step, Mng.LoadData reads the chosen file and two of its tables
 * fill raw grids. Next asks Mng to check the data, then binds the check results and the new base
 * data to three grids on the import step. Import hands the checked data back to Mng and closes the
 * form on success. Mng is created in the Load handler, and each step change ends with
 * SetControlEnabled. The toolbar also exports a blank template or the current data to Excel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using static Evrinia.K12EM.Model.EMCommon;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;


namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 导入年级课务安排窗体
    /// </summary>
    public class GradeLessonImportFm : Form
    {
        public GradeLessonImportFm()
        {
            InitializeComponent();
            // Both step panels fill the client area. Only one is visible at a time, which makes
            // the window behave as a wizard.
            LoadDataPanel.Dock = DockStyle.Fill;
            ImportPanel.Dock = DockStyle.Fill;
            // Starting with the import step hidden makes the load step the first one shown.
            ImportPanel.Visible = false;
        }

        #region 声明

        /// <summary>
        /// LoadDataPanel holds the toolbar, the two raw grids and the help text. ImportPanel holds
        /// the three check-result grids and panel5 with ImportBtn. Back, Next and Cancel sit in
        /// panel1, outside both step panels, so they stay visible on either step.
        /// </summary>
        private Panel LoadDataPanel; //加载数据panel
        private SplitContainer splitContainer3;
        private ToolStrip toolStrip2;
        private ToolStripButton LoadDataTs;
        private ToolStripButton ExportTempletTs;
        private Panel ImportPanel; //导入panel
        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private SplitContainer splitContainer2;
        private GroupBox groupBox2;
        private DataGridView ImportBaseDataGrid;
        private Panel panel5;
        private Button ImportBtn;
        private Button PreviousBtn;
        private Button CancelBtn;
        private Button NextBtn;
        private Panel panel1;
        private GroupBox groupBox3;
        private DataGridView GradeCorseActCountGrid;
        private GroupBox groupBox4;
        private DataGridView SquadCorseTeacherGrid;
        private GroupBox groupBox5;
        private DataGridView GradeCorseActCountCheckGrid;
        private GroupBox groupBox6;
        private DataGridView SquadCorseTeacherCheckGrid;
        private TextBox InfoTb;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton ImportHelpTs; //导入操作说明
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton ExportDataTs;

        private IContainer components = null;

        #endregion

        #region 数据绑定

        /// <summary>
        /// The three bind fields are null until the Load handler assigns them. Passing null to
        /// Binding clears the bound grid.
        /// </summary>
        private IGridViewBind<ViewGradeLesson_ImportExport>
            GradeCorseActCountBind; //年级课程课时GridView绑定

        private IGridViewBind<ViewGradeLesson_ImportExportAptTcher>
            SquadCorseTeacherBind; //班级课程授课教师GridView绑定

        private IGridViewBind<ViewEntity> ImportBaseBind; //新增基础数据GridView绑定

        #endregion

        #region 窗体设计

        /// <summary>
        /// Disposes the components container only when disposing from user code. The base call then
        /// disposes the child controls.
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
        /// Controls are added to the form in the order ImportPanel, LoadDataPanel, panel1. Docking
        /// works from the last-added control, so panel1 claims the bottom strip first and the two
        /// step panels fill the rest. CancelBtn has no Click handler. Its DialogResult closes the
        /// form when it is shown as a dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GradeLessonImportFm));
            LoadDataPanel = new Panel();
            splitContainer3 = new SplitContainer();
            groupBox3 = new GroupBox();
            GradeCorseActCountGrid = new DataGridView();
            groupBox4 = new GroupBox();
            SquadCorseTeacherGrid = new DataGridView();
            toolStrip2 = new ToolStrip();
            LoadDataTs = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            ExportDataTs = new ToolStripButton();
            ExportTempletTs = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            ImportHelpTs = new ToolStripButton();
            InfoTb = new TextBox();
            ImportPanel = new Panel();
            splitContainer1 = new SplitContainer();
            groupBox1 = new GroupBox();
            splitContainer2 = new SplitContainer();
            groupBox5 = new GroupBox();
            GradeCorseActCountCheckGrid = new DataGridView();
            groupBox6 = new GroupBox();
            SquadCorseTeacherCheckGrid = new DataGridView();
            groupBox2 = new GroupBox();
            ImportBaseDataGrid = new DataGridView();
            panel5 = new Panel();
            ImportBtn = new Button();
            PreviousBtn = new Button();
            CancelBtn = new Button();
            NextBtn = new Button();
            panel1 = new Panel();
            LoadDataPanel.SuspendLayout();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            groupBox3.SuspendLayout();
            ((ISupportInitialize)GradeCorseActCountGrid).BeginInit();
            groupBox4.SuspendLayout();
            ((ISupportInitialize)SquadCorseTeacherGrid).BeginInit();
            toolStrip2.SuspendLayout();
            ImportPanel.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox1.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupBox5.SuspendLayout();
            ((ISupportInitialize)GradeCorseActCountCheckGrid).BeginInit();
            groupBox6.SuspendLayout();
            ((ISupportInitialize)SquadCorseTeacherCheckGrid).BeginInit();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)ImportBaseDataGrid).BeginInit();
            panel5.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // LoadDataPanel
            // 
            LoadDataPanel.Controls.Add(splitContainer3);
            LoadDataPanel.Controls.Add(toolStrip2);
            LoadDataPanel.Controls.Add(InfoTb);
            LoadDataPanel.Location = new Point(12, 76);
            LoadDataPanel.Name = "LoadDataPanel";
            LoadDataPanel.Size = new Size(534, 318);
            LoadDataPanel.TabIndex = 9;
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = DockStyle.Fill;
            splitContainer3.Location = new Point(0, 25);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = Orientation.Horizontal;
            splitContainer3.Panel1.Controls.Add(groupBox3);
            splitContainer3.Panel2.Controls.Add(groupBox4);
            splitContainer3.Size = new Size(534, 241);
            splitContainer3.SplitterDistance = 92;
            splitContainer3.TabIndex = 3;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(GradeCorseActCountGrid);
            groupBox3.Dock = DockStyle.Fill;
            groupBox3.Location = new Point(0, 0);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(534, 92);
            groupBox3.TabIndex = 4;
            groupBox3.TabStop = false;
            groupBox3.Text = "年级课程课时";
            // 
            // GradeCorseActCountGrid
            // 
            GradeCorseActCountGrid.AllowUserToAddRows = false;
            GradeCorseActCountGrid.AllowUserToDeleteRows = false;
            GradeCorseActCountGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GradeCorseActCountGrid.Dock = DockStyle.Fill;
            GradeCorseActCountGrid.Location = new Point(3, 17);
            GradeCorseActCountGrid.Name = "GradeCorseActCountGrid";
            GradeCorseActCountGrid.ReadOnly = true;
            GradeCorseActCountGrid.RowTemplate.Height = 23;
            GradeCorseActCountGrid.Size = new Size(528, 72);
            GradeCorseActCountGrid.TabIndex = 3;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(SquadCorseTeacherGrid);
            groupBox4.Dock = DockStyle.Fill;
            groupBox4.Location = new Point(0, 0);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(534, 145);
            groupBox4.TabIndex = 5;
            groupBox4.TabStop = false;
            groupBox4.Text = "班级课程授课教师";
            // 
            // SquadCorseTeacherGrid
            // 
            SquadCorseTeacherGrid.AllowUserToAddRows = false;
            SquadCorseTeacherGrid.AllowUserToDeleteRows = false;
            SquadCorseTeacherGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            SquadCorseTeacherGrid.Dock = DockStyle.Fill;
            SquadCorseTeacherGrid.Location = new Point(3, 17);
            SquadCorseTeacherGrid.Name = "SquadCorseTeacherGrid";
            SquadCorseTeacherGrid.ReadOnly = true;
            SquadCorseTeacherGrid.RowTemplate.Height = 23;
            SquadCorseTeacherGrid.Size = new Size(528, 125);
            SquadCorseTeacherGrid.TabIndex = 3;
            // 
            // toolStrip2
            // 
            toolStrip2.Items.AddRange(new ToolStripItem[]
            {
                LoadDataTs, toolStripSeparator2, ExportDataTs, ExportTempletTs, toolStripSeparator1, ImportHelpTs
            });
            toolStrip2.Location = new Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(534, 25);
            toolStrip2.TabIndex = 0;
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
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // ExportDataTs
            // 
            ExportDataTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ExportDataTs.Image = (Image)resources.GetObject("ExportDataTs.Image");
            ExportDataTs.ImageTransparentColor = Color.Magenta;
            ExportDataTs.Name = "ExportDataTs";
            ExportDataTs.Size = new Size(81, 22);
            ExportDataTs.Text = "导出当前数据";
            ExportDataTs.Click += ExportDataTs_Click;
            // 
            // ExportTempletTs
            // 
            ExportTempletTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ExportTempletTs.Image = (Image)resources.GetObject("ExportTempletTs.Image");
            ExportTempletTs.ImageTransparentColor = Color.Magenta;
            ExportTempletTs.Name = "ExportTempletTs";
            ExportTempletTs.Size = new Size(117, 22);
            ExportTempletTs.Text = "导出空白的模版文件";
            ExportTempletTs.Click += ExportTempletTs_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // ImportHelpTs
            // 
            ImportHelpTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ImportHelpTs.Image = (Image)resources.GetObject("ImportHelpTs.Image");
            ImportHelpTs.ImageTransparentColor = Color.Magenta;
            ImportHelpTs.Name = "ImportHelpTs";
            ImportHelpTs.Size = new Size(105, 22);
            ImportHelpTs.Text = "数据文件格式说明";
            ImportHelpTs.Click += ImportHelpTs_Click;
            // 
            // InfoTb
            // 
            InfoTb.BackColor = SystemColors.Control;
            InfoTb.BorderStyle = BorderStyle.FixedSingle;
            InfoTb.Dock = DockStyle.Bottom;
            InfoTb.Font = new Font("SimSun", 10.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
            InfoTb.ForeColor = Color.Blue;
            InfoTb.Location = new Point(0, 266);
            InfoTb.Multiline = true;
            InfoTb.Name = "InfoTb";
            InfoTb.ReadOnly = true;
            InfoTb.Size = new Size(534, 52);
            InfoTb.TabIndex = 60;
            InfoTb.Text =
                "先点“导出模版文件”\r\n根据模版文件的格式编辑好课务安排的Excel(格式很简单，注意有两个sheet)，导入会自动创建基础数据，不需要先去维护年级、班级、课程、教师等";
            // 
            // ImportPanel
            // 
            ImportPanel.Controls.Add(splitContainer1);
            ImportPanel.Controls.Add(panel5);
            ImportPanel.Location = new Point(86, 24);
            ImportPanel.Name = "ImportPanel";
            ImportPanel.Size = new Size(534, 318);
            ImportPanel.TabIndex = 10;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel2.Controls.Add(groupBox2);
            splitContainer1.Size = new Size(534, 265);
            splitContainer1.SplitterDistance = 326;
            splitContainer1.TabIndex = 2;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(splitContainer2);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(326, 265);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "数据检查结果";
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(3, 17);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(groupBox5);
            splitContainer2.Panel2.Controls.Add(groupBox6);
            splitContainer2.Size = new Size(320, 245);
            splitContainer2.SplitterDistance = 93;
            splitContainer2.TabIndex = 3;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(GradeCorseActCountCheckGrid);
            groupBox5.Dock = DockStyle.Fill;
            groupBox5.Location = new Point(0, 0);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(320, 93);
            groupBox5.TabIndex = 5;
            groupBox5.TabStop = false;
            groupBox5.Text = "年级课程课时";
            // 
            // GradeCorseActCountCheckGrid
            // 
            GradeCorseActCountCheckGrid.AllowUserToAddRows = false;
            GradeCorseActCountCheckGrid.AllowUserToDeleteRows = false;
            GradeCorseActCountCheckGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GradeCorseActCountCheckGrid.Dock = DockStyle.Fill;
            GradeCorseActCountCheckGrid.Location = new Point(3, 17);
            GradeCorseActCountCheckGrid.Name = "GradeCorseActCountCheckGrid";
            GradeCorseActCountCheckGrid.ReadOnly = true;
            GradeCorseActCountCheckGrid.RowTemplate.Height = 23;
            GradeCorseActCountCheckGrid.Size = new Size(314, 73);
            GradeCorseActCountCheckGrid.TabIndex = 3;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(SquadCorseTeacherCheckGrid);
            groupBox6.Dock = DockStyle.Fill;
            groupBox6.Location = new Point(0, 0);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(320, 148);
            groupBox6.TabIndex = 6;
            groupBox6.TabStop = false;
            groupBox6.Text = "班级课程授课教师";
            // 
            // SquadCorseTeacherCheckGrid
            // 
            SquadCorseTeacherCheckGrid.AllowUserToAddRows = false;
            SquadCorseTeacherCheckGrid.AllowUserToDeleteRows = false;
            SquadCorseTeacherCheckGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            SquadCorseTeacherCheckGrid.Dock = DockStyle.Fill;
            SquadCorseTeacherCheckGrid.Location = new Point(3, 17);
            SquadCorseTeacherCheckGrid.Name = "SquadCorseTeacherCheckGrid";
            SquadCorseTeacherCheckGrid.ReadOnly = true;
            SquadCorseTeacherCheckGrid.RowTemplate.Height = 23;
            SquadCorseTeacherCheckGrid.Size = new Size(314, 128);
            SquadCorseTeacherCheckGrid.TabIndex = 3;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(ImportBaseDataGrid);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(204, 265);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "新增基础数据";
            // 
            // ImportBaseDataGrid
            // 
            ImportBaseDataGrid.AllowUserToAddRows = false;
            ImportBaseDataGrid.AllowUserToDeleteRows = false;
            ImportBaseDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ImportBaseDataGrid.Dock = DockStyle.Fill;
            ImportBaseDataGrid.Location = new Point(3, 17);
            ImportBaseDataGrid.Name = "ImportBaseDataGrid";
            ImportBaseDataGrid.ReadOnly = true;
            ImportBaseDataGrid.RowTemplate.Height = 23;
            ImportBaseDataGrid.Size = new Size(198, 245);
            ImportBaseDataGrid.TabIndex = 1;
            // 
            // panel5
            // 
            panel5.Controls.Add(ImportBtn);
            panel5.Dock = DockStyle.Bottom;
            panel5.Location = new Point(0, 265);
            panel5.Name = "panel5";
            panel5.Size = new Size(534, 53);
            panel5.TabIndex = 1;
            // 
            // ImportBtn
            // 
            ImportBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ImportBtn.Location = new Point(407, 17);
            ImportBtn.Name = "ImportBtn";
            ImportBtn.Size = new Size(75, 21);
            ImportBtn.TabIndex = 0;
            ImportBtn.Text = "导入";
            ImportBtn.UseVisualStyleBackColor = true;
            ImportBtn.Click += ImportBtn_Click;
            // 
            // PreviousBtn
            // 
            PreviousBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PreviousBtn.Location = new Point(287, 20);
            PreviousBtn.Name = "PreviousBtn";
            PreviousBtn.Size = new Size(75, 21);
            PreviousBtn.TabIndex = 2;
            PreviousBtn.Text = "上一步";
            PreviousBtn.UseVisualStyleBackColor = true;
            PreviousBtn.Click += PreviousBtn_Click;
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
            // NextBtn
            // 
            NextBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            NextBtn.Location = new Point(395, 20);
            NextBtn.Name = "NextBtn";
            NextBtn.Size = new Size(75, 21);
            NextBtn.TabIndex = 1;
            NextBtn.Text = "下一步";
            NextBtn.UseVisualStyleBackColor = true;
            NextBtn.Click += NextBtn_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(PreviousBtn);
            panel1.Controls.Add(NextBtn);
            panel1.Controls.Add(CancelBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 400);
            panel1.Name = "panel1";
            panel1.Size = new Size(632, 53);
            panel1.TabIndex = 8;
            // 
            // GradeLessonImportFm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(632, 453);
            Controls.Add(ImportPanel);
            Controls.Add(LoadDataPanel);
            Controls.Add(panel1);
            MinimizeBox = false;
            MinimumSize = new Size(640, 480);
            Name = "GradeLessonImportFm";
            Text = "年级课务安排导入";
            Load += LessonImportFm_Load;
            LoadDataPanel.ResumeLayout(false);
            LoadDataPanel.PerformLayout();
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            splitContainer3.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            ((ISupportInitialize)GradeCorseActCountGrid).EndInit();
            groupBox4.ResumeLayout(false);
            ((ISupportInitialize)SquadCorseTeacherGrid).EndInit();
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            ImportPanel.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            ((ISupportInitialize)GradeCorseActCountCheckGrid).EndInit();
            groupBox6.ResumeLayout(false);
            ((ISupportInitialize)SquadCorseTeacherCheckGrid).EndInit();
            groupBox2.ResumeLayout(false);
            ((ISupportInitialize)ImportBaseDataGrid).EndInit();
            panel5.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region 事件

        /// <summary>
        /// 年级课务安排导入窗体加载
        /// </summary>
        private void LessonImportFm_Load(object sender, EventArgs e)
        {
            // The manager must exist before SetControlEnabled runs, because that method reads
            // Mng.SourceData. Until this handler has run, any handler that touches Mng fails on
            // null.
            Mng = new GradeLessonImportExportMng();
            // Only the check-step grids go through GridViewBind. The load-step grids get a plain
            // DataSource.
            GradeCorseActCountBind = new GridViewBind<ViewGradeLesson_ImportExport>(GradeCorseActCountCheckGrid,
                VCApp.UserConfig, VCApp.BindToExcel);
            // Every bind shares the same user config and Excel binding from VCApp. Each one is
            // tied to a single grid for the life of the form.
            SquadCorseTeacherBind = new GridViewBind<ViewGradeLesson_ImportExportAptTcher>(SquadCorseTeacherCheckGrid,
                VCApp.UserConfig, VCApp.BindToExcel);
            ImportBaseBind =
                new GridViewBind<ViewEntity>(ImportBaseDataGrid, VCApp.UserConfig, VCApp.BindToExcel);
            // The instance is not kept. It is created only for its effect on this form.
            new FormMemoryImpl(this, EMClientApp.ClientConfig);

            //根据上下文设置控件可用性状态
            SetControlEnabled();
        }

        /// <summary>
        /// 导出空白的模版文件
        /// </summary>
        private void ExportTempletTs_Click(object sender, EventArgs e)
        {
            //获取保存文件名
            string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*",
                "" + Product.ProductName_VC4 + "_年级课务安排模版", null);
            // A cancelled save dialog returns an empty name, so nothing is written.
            if (string.IsNullOrEmpty(fileName)) return;

            // The template is built only after a file name is chosen. The current-data export
            // builds its data before asking.
            ValueText<bool> r = VCApp.BindToExcel.DataSetToExcel(GradeLessonImportExportMng.BuildTempletData(), fileName);
            // r.Value reports success. r.Text carries the failure message shown to the user.
            if (r.Value)
                ExUI.ShowInfo("导出年级课务安排模版到文件： " + fileName);
            else
                ExUI.ShowErrInfo("导出年级课务安排模版失败，信息： " + r.Text);
        }

        /// <summary>
        /// 上一步
        /// </summary>
        private void PreviousBtn_Click(object sender, EventArgs e)
        {
            //游客状方式下，切换显示不同的panel  
            LoadDataPanel.Visible = true;
            // Returning to the load step keeps Mng's check state and the bound result grids.
            // Pressing Next again shows them without re-checking.
            ImportPanel.Visible = false;

            //根据上下文设置控件可用性状态
            SetControlEnabled();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 根据上下文设置控件可用性状态
        /// </summary>
        private void SetControlEnabled()
        {
            // Back is enabled only on the import step. Next is enabled only on the load step, and
            // only once a file has loaded.
            PreviousBtn.Enabled = !LoadDataPanel.Visible;
            NextBtn.Enabled = LoadDataPanel.Visible && Mng.SourceData != null;
            // This depends only on the check flag, but ImportBtn sits inside ImportPanel, so it
            // can only be pressed on the import step.
            ImportBtn.Enabled = Mng.SourceDataIsChecked;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 年级课务安排导入导出管理器
        /// </summary>
        private GradeLessonImportExportMng Mng { get; set; }

        #endregion

        #region 装载数据

        /// <summary>
        /// 装载文件
        /// </summary>
        private void LoadDataTs_Click(object sender, EventArgs e)
        {
            //获取打开文件名
            string fileName = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", null, null);
            // If the open dialog is cancelled, the grids and the data already loaded stay as they
            // were.
            if (string.IsNullOrEmpty(fileName)) return;

            // Both steps are reset before loading, so rows from an earlier file are not left on
            // screen if this load fails.
            GradeCorseActCountGrid.DataSource = null;
            SquadCorseTeacherGrid.DataSource = null;
            // This clears the check-step grids as well, so they cannot show results from a file
            // that is being replaced.
            GradeCorseActCountBind.Binding(null);
            SquadCorseTeacherBind.Binding(null);
            ImportBaseBind.Binding(null);

            // A failed load leaves every grid empty because of the reset above.
            ValueText<bool> r = Mng.LoadData(fileName);
            if (!r.Value)
            {
                ExUI.ShowErrInfo("装载年级课务安排失败，信息： " + r.Text);
                // This still runs on failure so that Next follows whatever SourceData the manager
                // holds after the failed load.
                SetControlEnabled();
                return;
            }
            // These table names are looked up by exact match. If the file has no table by that
            // name, DataTableCollection returns null and the grid shows nothing.
            GradeCorseActCountGrid.DataSource = Mng.SourceData.Tables[GradeLessonImportExportMng.GradeCorseActCount];
            // Only these two tables are shown. The manager's check step decides what else the file
            // must contain.
            SquadCorseTeacherGrid.DataSource = Mng.SourceData.Tables[GradeLessonImportExportMng.SquadCorseTeacher];
            SetControlEnabled();
        }

        /// <summary>
        /// 下一步按钮单击事件
        /// </summary>
        private void NextBtn_Click(object sender, EventArgs e)
        {
            //游客状方式下，切换显示不同的panel  
            LoadDataPanel.Visible = false;
            ImportPanel.Visible = true;

            // The check runs only while the data is unchecked. Going back and pressing Next again
            // reuses the earlier results.
            if (!Mng.SourceDataIsChecked)
            {
                // The check result and the flag are tested separately. The message depends on
                // r.Value, while binding depends on SourceDataIsChecked.
                ValueText<bool> r = Mng.CheckSourceData();
                if (!r.Value) ExUI.ShowErrInfo("数据检查失败，信息： " + r.Text);
                if (Mng.SourceDataIsChecked)
                {
                    // The result grids are bound only when the check passes. After a failed check
                    // they keep the reset state from loading.
                    GradeCorseActCountBind.Binding(Mng.GradeCorseActCountData);
                    SquadCorseTeacherBind.Binding(Mng.SquadCorseTeacherData);
                    ImportBaseBind.Binding(Mng.ImportBaseData);
                }
            }

            //根据上下文设置控件可用性状态
            SetControlEnabled();
        }

        /// <summary>
        /// 导入数据按钮单击事件
        /// </summary>
        private void ImportBtn_Click(object sender, EventArgs e)
        {
            // ImportBtn is enabled only after SourceDataIsChecked is true, so this runs on data
            // that has passed the check.
            ValueText<bool> r = Mng.Import();
            if (r.Value)
            {
                ExUI.ShowInfo("导入年级课务安排成功");
                // The form closes only after a successful import. On failure it stays open with
                // the loaded data.
                Close();
            }
            else
            {
                ExUI.ShowErrInfo("导入年级课务安排失败，信息： " + r.Text);
            }
        }

        /// <summary>
        /// 数据文件格式说明
        /// </summary>
        private void ImportHelpTs_Click(object sender, EventArgs e)
        {
            // The help form is shown modally and is disposed once it closes.
            using (var fm = new GradeLessonImportHelpFm())
                fm.ShowDialog();
        }

        #endregion

        #region 导出当前数据

        /// <summary>
        /// 导出当前数据
        /// </summary>
        private void ExportDataTs_Click(object sender, EventArgs e)
        {
            // The export data is built before the file dialog opens, so it is built even when no
            // file name is chosen.
            DataSet data = GradeLessonImportExportMng.BuildExportData();
            //获取保存文件名
            string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*",
                "" + VCApp.BizLogic.NowSolution.Name + "_年级课务安排", null);
            // If the save dialog is cancelled, the data built above is dropped and nothing is
            // written.
            if (string.IsNullOrEmpty(fileName)) return;
            // The DataSetToExcel call is the same one the template export uses.
            ValueText<bool> r = VCApp.BindToExcel.DataSetToExcel(data, fileName);
            if (r.Value)
                ExUI.ShowInfo("导出年级课务安排到文件： " + fileName);
            else
                ExUI.ShowErrInfo("导出年级课务安排失败，信息： " + r.Text);
        }

        #endregion
    }
}
