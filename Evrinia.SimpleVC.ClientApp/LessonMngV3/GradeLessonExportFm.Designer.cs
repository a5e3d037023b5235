namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    partial class GradeLessonExportFm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GradeLessonExportFm));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GradeCorseActCountGrid = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SquadCorseTeacherGrid = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ExportTs = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GradeCorseActCountGrid)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SquadCorseTeacherGrid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 25);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Size = new System.Drawing.Size(472, 268);
            this.splitContainer2.SplitterDistance = 119;
            this.splitContainer2.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.GradeCorseActCountGrid);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(472, 119);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "年级课程课时";
            // 
            // GradeCorseActCountGrid
            // 
            this.GradeCorseActCountGrid.AllowUserToAddRows = false;
            this.GradeCorseActCountGrid.AllowUserToDeleteRows = false;
            this.GradeCorseActCountGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GradeCorseActCountGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GradeCorseActCountGrid.Location = new System.Drawing.Point(3, 17);
            this.GradeCorseActCountGrid.Name = "GradeCorseActCountGrid";
            this.GradeCorseActCountGrid.ReadOnly = true;
            this.GradeCorseActCountGrid.RowTemplate.Height = 23;
            this.GradeCorseActCountGrid.Size = new System.Drawing.Size(466, 99);
            this.GradeCorseActCountGrid.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.SquadCorseTeacherGrid);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(472, 145);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "班级课程授课教师";
            // 
            // SquadCorseTeacherGrid
            // 
            this.SquadCorseTeacherGrid.AllowUserToAddRows = false;
            this.SquadCorseTeacherGrid.AllowUserToDeleteRows = false;
            this.SquadCorseTeacherGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SquadCorseTeacherGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SquadCorseTeacherGrid.Location = new System.Drawing.Point(3, 17);
            this.SquadCorseTeacherGrid.Name = "SquadCorseTeacherGrid";
            this.SquadCorseTeacherGrid.ReadOnly = true;
            this.SquadCorseTeacherGrid.RowTemplate.Height = 23;
            this.SquadCorseTeacherGrid.Size = new System.Drawing.Size(466, 125);
            this.SquadCorseTeacherGrid.TabIndex = 3;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportTs});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(472, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ExportTs
            // 
            this.ExportTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ExportTs.Image = ((System.Drawing.Image)(resources.GetObject("ExportTs.Image")));
            this.ExportTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExportTs.Name = "ExportTs";
            this.ExportTs.Size = new System.Drawing.Size(63, 22);
            this.ExportTs.Text = "导出Excel";
            this.ExportTs.Click += new System.EventHandler(this.ExportTs_Click);
            // 
            // GradeLessonExportFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 293);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.toolStrip1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "GradeLessonExportFm";
            this.Text = "年级课务安排导出";
            this.Load += new System.EventHandler(this.LessonExportFm_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GradeCorseActCountGrid)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SquadCorseTeacherGrid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView GradeCorseActCountGrid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView SquadCorseTeacherGrid;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton ExportTs;
    }
}
