namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    partial class CommonLessonEditFm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveAndAddBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ClassroomLab = new System.Windows.Forms.TextBox();
            this.TeacherLab = new System.Windows.Forms.TextBox();
            this.SquadLab = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.RemarkTb = new System.Windows.Forms.TextBox();
            this.CommonLsnFixedBtn = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.CommonLsnFixedTb = new System.Windows.Forms.TextBox();
            this.ClassroomSltBtn = new System.Windows.Forms.Button();
            this.TeacherSltBtn = new System.Windows.Forms.Button();
            this.SquadSltBtn = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LsnKind_NormalRbtn = new System.Windows.Forms.RadioButton();
            this.LsnKind_SelfStudyRbtn = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.DblLsnActCountNud = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CourseSltBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.CourseTb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.LessonActCountNud = new System.Windows.Forms.NumericUpDown();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DblLsnActCountNud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LessonActCountNud)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveAndAddBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 380);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(572, 53);
            this.panel1.TabIndex = 49;
            // 
            // SaveAndAddBtn
            // 
            this.SaveAndAddBtn.Location = new System.Drawing.Point(65, 18);
            this.SaveAndAddBtn.Name = "SaveAndAddBtn";
            this.SaveAndAddBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveAndAddBtn.TabIndex = 2;
            this.SaveAndAddBtn.Text = "保存并新增";
            this.SaveAndAddBtn.UseVisualStyleBackColor = true;
            this.SaveAndAddBtn.Click += new System.EventHandler(this.SaveAndAddBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(454, 18);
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
            this.OkBtn.Location = new System.Drawing.Point(382, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.ClassroomLab);
            this.panel2.Controls.Add(this.TeacherLab);
            this.panel2.Controls.Add(this.SquadLab);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.RemarkTb);
            this.panel2.Controls.Add(this.CommonLsnFixedBtn);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.CommonLsnFixedTb);
            this.panel2.Controls.Add(this.ClassroomSltBtn);
            this.panel2.Controls.Add(this.TeacherSltBtn);
            this.panel2.Controls.Add(this.SquadSltBtn);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.DblLsnActCountNud);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.CourseSltBtn);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.CourseTb);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.LessonActCountNud);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(572, 380);
            this.panel2.TabIndex = 62;
            // 
            // ClassroomLab
            // 
            this.ClassroomLab.BackColor = System.Drawing.SystemColors.Window;
            this.ClassroomLab.Location = new System.Drawing.Point(123, 250);
            this.ClassroomLab.Name = "ClassroomLab";
            this.ClassroomLab.ReadOnly = true;
            this.ClassroomLab.Size = new System.Drawing.Size(381, 23);
            this.ClassroomLab.TabIndex = 87;
            // 
            // TeacherLab
            // 
            this.TeacherLab.BackColor = System.Drawing.SystemColors.Window;
            this.TeacherLab.Location = new System.Drawing.Point(123, 222);
            this.TeacherLab.Name = "TeacherLab";
            this.TeacherLab.ReadOnly = true;
            this.TeacherLab.Size = new System.Drawing.Size(381, 23);
            this.TeacherLab.TabIndex = 86;
            // 
            // SquadLab
            // 
            this.SquadLab.BackColor = System.Drawing.SystemColors.Window;
            this.SquadLab.Location = new System.Drawing.Point(123, 194);
            this.SquadLab.Name = "SquadLab";
            this.SquadLab.ReadOnly = true;
            this.SquadLab.Size = new System.Drawing.Size(381, 23);
            this.SquadLab.TabIndex = 85;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(68, 304);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 14);
            this.label8.TabIndex = 84;
            this.label8.Text = "备注：";
            // 
            // RemarkTb
            // 
            this.RemarkTb.BackColor = System.Drawing.SystemColors.Window;
            this.RemarkTb.Location = new System.Drawing.Point(123, 300);
            this.RemarkTb.Name = "RemarkTb";
            this.RemarkTb.Size = new System.Drawing.Size(381, 23);
            this.RemarkTb.TabIndex = 83;
            // 
            // CommonLsnFixedBtn
            // 
            this.CommonLsnFixedBtn.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CommonLsnFixedBtn.Location = new System.Drawing.Point(523, 330);
            this.CommonLsnFixedBtn.Name = "CommonLsnFixedBtn";
            this.CommonLsnFixedBtn.Size = new System.Drawing.Size(29, 21);
            this.CommonLsnFixedBtn.TabIndex = 82;
            this.CommonLsnFixedBtn.Text = "...";
            this.CommonLsnFixedBtn.UseVisualStyleBackColor = true;
            this.CommonLsnFixedBtn.Visible = false;
            this.CommonLsnFixedBtn.Click += new System.EventHandler(this.CommonLsnFixedBtn_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 333);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 14);
            this.label7.TabIndex = 81;
            this.label7.Text = "指定上课时间：";
            this.label7.Visible = false;
            // 
            // CommonLsnFixedTb
            // 
            this.CommonLsnFixedTb.BackColor = System.Drawing.SystemColors.Window;
            this.CommonLsnFixedTb.Location = new System.Drawing.Point(123, 329);
            this.CommonLsnFixedTb.Name = "CommonLsnFixedTb";
            this.CommonLsnFixedTb.ReadOnly = true;
            this.CommonLsnFixedTb.Size = new System.Drawing.Size(381, 23);
            this.CommonLsnFixedTb.TabIndex = 80;
            this.CommonLsnFixedTb.Visible = false;
            // 
            // ClassroomSltBtn
            // 
            this.ClassroomSltBtn.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClassroomSltBtn.Location = new System.Drawing.Point(523, 251);
            this.ClassroomSltBtn.Name = "ClassroomSltBtn";
            this.ClassroomSltBtn.Size = new System.Drawing.Size(29, 21);
            this.ClassroomSltBtn.TabIndex = 79;
            this.ClassroomSltBtn.Text = "...";
            this.ClassroomSltBtn.UseVisualStyleBackColor = true;
            this.ClassroomSltBtn.Click += new System.EventHandler(this.ClassroomSltBtn_Click);
            // 
            // TeacherSltBtn
            // 
            this.TeacherSltBtn.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TeacherSltBtn.Location = new System.Drawing.Point(523, 223);
            this.TeacherSltBtn.Name = "TeacherSltBtn";
            this.TeacherSltBtn.Size = new System.Drawing.Size(29, 21);
            this.TeacherSltBtn.TabIndex = 78;
            this.TeacherSltBtn.Text = "...";
            this.TeacherSltBtn.UseVisualStyleBackColor = true;
            this.TeacherSltBtn.Click += new System.EventHandler(this.TeacherSltBtn_Click);
            // 
            // SquadSltBtn
            // 
            this.SquadSltBtn.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SquadSltBtn.Location = new System.Drawing.Point(523, 195);
            this.SquadSltBtn.Name = "SquadSltBtn";
            this.SquadSltBtn.Size = new System.Drawing.Size(29, 21);
            this.SquadSltBtn.TabIndex = 77;
            this.SquadSltBtn.Text = "...";
            this.SquadSltBtn.UseVisualStyleBackColor = true;
            this.SquadSltBtn.Click += new System.EventHandler(this.SquadSltBtn_Click);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Control;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.ForeColor = System.Drawing.Color.Blue;
            this.textBox2.Location = new System.Drawing.Point(320, 70);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(219, 112);
            this.textBox2.TabIndex = 76;
            this.textBox2.Text = "正课：必须指定课程\r\n自习与辅导课：允许不指定课程\r\n\r\n班级不允许空\r\n\r\n年级固定课 > 特殊课务的指定上课时间 > 锁定课 > 普通课";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LsnKind_NormalRbtn);
            this.groupBox1.Controls.Add(this.LsnKind_SelfStudyRbtn);
            this.groupBox1.Location = new System.Drawing.Point(77, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(221, 66);
            this.groupBox1.TabIndex = 75;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "课务类型";
            // 
            // LsnKind_NormalRbtn
            // 
            this.LsnKind_NormalRbtn.AutoSize = true;
            this.LsnKind_NormalRbtn.Checked = true;
            this.LsnKind_NormalRbtn.Location = new System.Drawing.Point(55, 18);
            this.LsnKind_NormalRbtn.Name = "LsnKind_NormalRbtn";
            this.LsnKind_NormalRbtn.Size = new System.Drawing.Size(53, 18);
            this.LsnKind_NormalRbtn.TabIndex = 52;
            this.LsnKind_NormalRbtn.TabStop = true;
            this.LsnKind_NormalRbtn.Text = "正课";
            this.LsnKind_NormalRbtn.UseVisualStyleBackColor = true;
            // 
            // LsnKind_SelfStudyRbtn
            // 
            this.LsnKind_SelfStudyRbtn.AutoSize = true;
            this.LsnKind_SelfStudyRbtn.Location = new System.Drawing.Point(55, 42);
            this.LsnKind_SelfStudyRbtn.Name = "LsnKind_SelfStudyRbtn";
            this.LsnKind_SelfStudyRbtn.Size = new System.Drawing.Size(109, 18);
            this.LsnKind_SelfStudyRbtn.TabIndex = 53;
            this.LsnKind_SelfStudyRbtn.Text = "自习与辅导课";
            this.LsnKind_SelfStudyRbtn.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 170);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 14);
            this.label4.TabIndex = 74;
            this.label4.Text = "连堂次数：";
            // 
            // DblLsnActCountNud
            // 
            this.DblLsnActCountNud.Location = new System.Drawing.Point(123, 166);
            this.DblLsnActCountNud.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.DblLsnActCountNud.Name = "DblLsnActCountNud";
            this.DblLsnActCountNud.Size = new System.Drawing.Size(175, 23);
            this.DblLsnActCountNud.TabIndex = 73;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(26, 254);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 14);
            this.label6.TabIndex = 71;
            this.label6.Text = "教室与场地：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(68, 226);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 14);
            this.label5.TabIndex = 69;
            this.label5.Text = "教师：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(68, 198);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 14);
            this.label2.TabIndex = 67;
            this.label2.Text = "班级：";
            // 
            // CourseSltBtn
            // 
            this.CourseSltBtn.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CourseSltBtn.Location = new System.Drawing.Point(269, 111);
            this.CourseSltBtn.Name = "CourseSltBtn";
            this.CourseSltBtn.Size = new System.Drawing.Size(29, 21);
            this.CourseSltBtn.TabIndex = 66;
            this.CourseSltBtn.Text = "...";
            this.CourseSltBtn.UseVisualStyleBackColor = true;
            this.CourseSltBtn.Click += new System.EventHandler(this.CourseSltBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 14);
            this.label1.TabIndex = 65;
            this.label1.Text = "课程：";
            // 
            // CourseTb
            // 
            this.CourseTb.BackColor = System.Drawing.SystemColors.Window;
            this.CourseTb.Location = new System.Drawing.Point(123, 110);
            this.CourseTb.Name = "CourseTb";
            this.CourseTb.ReadOnly = true;
            this.CourseTb.Size = new System.Drawing.Size(140, 23);
            this.CourseTb.TabIndex = 64;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(68, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 14);
            this.label3.TabIndex = 63;
            this.label3.Text = "课时：";
            // 
            // LessonActCountNud
            // 
            this.LessonActCountNud.Location = new System.Drawing.Point(123, 138);
            this.LessonActCountNud.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.LessonActCountNud.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LessonActCountNud.Name = "LessonActCountNud";
            this.LessonActCountNud.Size = new System.Drawing.Size(175, 23);
            this.LessonActCountNud.TabIndex = 62;
            this.LessonActCountNud.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // CommonLessonEditFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 433);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommonLessonEditFm";
            this.Text = "特殊课务编辑--辅导课、合班课、多教师、多场地，各班不同课时";
            this.Load += new System.EventHandler(this.CommonLessonEditFm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommonLessonEditFm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DblLsnActCountNud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LessonActCountNud)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button SaveAndAddBtn;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button CommonLsnFixedBtn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox CommonLsnFixedTb;
        private System.Windows.Forms.Button ClassroomSltBtn;
        private System.Windows.Forms.Button TeacherSltBtn;
        private System.Windows.Forms.Button SquadSltBtn;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton LsnKind_NormalRbtn;
        private System.Windows.Forms.RadioButton LsnKind_SelfStudyRbtn;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown DblLsnActCountNud;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button CourseSltBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox CourseTb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown LessonActCountNud;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox RemarkTb;
        private System.Windows.Forms.TextBox ClassroomLab;
        private System.Windows.Forms.TextBox TeacherLab;
        private System.Windows.Forms.TextBox SquadLab;
    }
}
