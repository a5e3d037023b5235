namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    partial class AppointTeacherFm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SquadLessonGrid = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CourseWc = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.GradeWc = new TorsaRen.Framework.Criterion.WhereCtlCodeIntCb();
            this.button1 = new System.Windows.Forms.Button();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.TeacherActCountSi = new System.Windows.Forms.ToolStripStatusLabel();
            this.TeacherGrid = new System.Windows.Forms.DataGridView();
            this.NameQueryUc = new Evrinia.SimpleVC.Drawing.NameQueryPanel_Tch();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SquadLessonGrid)).BeginInit();
            this.panel2.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TeacherGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 365);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 53);
            this.panel1.TabIndex = 32;
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point(12, 18);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveBtn.TabIndex = 2;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(554, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(482, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.SquadLessonGrid);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip2);
            this.splitContainer1.Panel2.Controls.Add(this.TeacherGrid);
            this.splitContainer1.Panel2.Controls.Add(this.NameQueryUc);
            this.splitContainer1.Size = new System.Drawing.Size(632, 365);
            this.splitContainer1.SplitterDistance = 331;
            this.splitContainer1.TabIndex = 33;
            // 
            // SquadLessonGrid
            // 
            this.SquadLessonGrid.AllowUserToAddRows = false;
            this.SquadLessonGrid.AllowUserToDeleteRows = false;
            this.SquadLessonGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SquadLessonGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SquadLessonGrid.Location = new System.Drawing.Point(0, 84);
            this.SquadLessonGrid.Name = "SquadLessonGrid";
            this.SquadLessonGrid.ReadOnly = true;
            this.SquadLessonGrid.RowTemplate.Height = 23;
            this.SquadLessonGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SquadLessonGrid.Size = new System.Drawing.Size(331, 281);
            this.SquadLessonGrid.TabIndex = 2;
            this.SquadLessonGrid.SelectionChanged += new System.EventHandler(this.SquadLessonGrid_SelectionChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CourseWc);
            this.panel2.Controls.Add(this.GradeWc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(331, 84);
            this.panel2.TabIndex = 1;
            // 
            // CourseWc
            // 
            this.CourseWc.BindProperty = null;
            this.CourseWc.Location = new System.Drawing.Point(12, 42);
            this.CourseWc.Name = "CourseWc";
            this.CourseWc.ParentItem = null;
            this.CourseWc.Size = new System.Drawing.Size(212, 25);
            this.CourseWc.TabIndex = 3;
            this.CourseWc.Text = "课程：";
            this.CourseWc.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.CourseWc.TextSectionLength = 83;
            this.CourseWc.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.CourseWc_LoadItems);
            this.CourseWc.WhereChanged += new System.EventHandler<TorsaRen.Framework.Criterion.WhereNodeEventArgs>(this.GradeWc_WhereChanged);
            // 
            // GradeWc
            // 
            this.GradeWc.BindProperty = null;
            this.GradeWc.Location = new System.Drawing.Point(12, 12);
            this.GradeWc.Name = "GradeWc";
            this.GradeWc.ParentItem = null;
            this.GradeWc.Size = new System.Drawing.Size(212, 25);
            this.GradeWc.TabIndex = 0;
            this.GradeWc.Text = "年级：";
            this.GradeWc.TextAlign = TorsaRen.Framework.Criterion.WhereContentAlignment.MiddleRight;
            this.GradeWc.TextSectionLength = 83;
            this.GradeWc.LoadItems += new System.EventHandler<TorsaRen.Framework.Criterion.WhereCodeEventArgsInt>(this.GradeWc_LoadItems);
            this.GradeWc.WhereChanged += new System.EventHandler<TorsaRen.Framework.Criterion.WhereNodeEventArgs>(this.GradeWc_WhereChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.button1.Dock = System.Windows.Forms.DockStyle.Left;
            this.button1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(0, 84);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 259);
            this.button1.TabIndex = 5;
            this.button1.Text = "<<";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.TeacherGrid_DoubleClick);
            // 
            // statusStrip2
            // 
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TeacherActCountSi});
            this.statusStrip2.Location = new System.Drawing.Point(0, 343);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(297, 22);
            this.statusStrip2.TabIndex = 0;
            this.statusStrip2.Text = "statusStrip2";
            // 
            // TeacherActCountSi
            // 
            this.TeacherActCountSi.Name = "TeacherActCountSi";
            this.TeacherActCountSi.Size = new System.Drawing.Size(65, 17);
            this.TeacherActCountSi.Text = "教师总课时";
            // 
            // TeacherGrid
            // 
            this.TeacherGrid.AllowUserToAddRows = false;
            this.TeacherGrid.AllowUserToDeleteRows = false;
            this.TeacherGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TeacherGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TeacherGrid.Location = new System.Drawing.Point(0, 84);
            this.TeacherGrid.MultiSelect = false;
            this.TeacherGrid.Name = "TeacherGrid";
            this.TeacherGrid.ReadOnly = true;
            this.TeacherGrid.RowTemplate.Height = 23;
            this.TeacherGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TeacherGrid.Size = new System.Drawing.Size(297, 281);
            this.TeacherGrid.TabIndex = 3;
            this.TeacherGrid.SelectionChanged += new System.EventHandler(this.TeacherGrid_SelectionChanged);
            this.TeacherGrid.DoubleClick += new System.EventHandler(this.TeacherGrid_DoubleClick);
            // 
            // NameQueryUc
            // 
            this.NameQueryUc.Dock = System.Windows.Forms.DockStyle.Top;
            this.NameQueryUc.IsAutoDoQuery = false;
            this.NameQueryUc.Location = new System.Drawing.Point(0, 0);
            this.NameQueryUc.Name = "NameQueryUc";
            this.NameQueryUc.Size = new System.Drawing.Size(297, 84);
            this.NameQueryUc.TabIndex = 19;
            this.NameQueryUc.Query += new System.EventHandler<Evrinia.SimpleVC.Drawing.QueryEventArgs>(this.NameQueryUc_Query);
            // 
            // AppointTeacherFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 418);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 445);
            this.Name = "AppointTeacherFm";
            this.Text = "安排教师";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppointTeacherFm_FormClosing);
            this.Load += new System.EventHandler(this.AppointTeacherFm_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SquadLessonGrid)).EndInit();
            this.panel2.ResumeLayout(false);
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TeacherGrid)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button SaveBtn;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.DataGridView SquadLessonGrid;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView TeacherGrid;
        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb GradeWc;
        private System.Windows.Forms.ToolStripStatusLabel TeacherActCountSi;
        private System.Windows.Forms.Button button1;
        private Evrinia.SimpleVC.Drawing.NameQueryPanel_Tch NameQueryUc;
        private TorsaRen.Framework.Criterion.WhereCtlCodeIntCb CourseWc;
    }
}
