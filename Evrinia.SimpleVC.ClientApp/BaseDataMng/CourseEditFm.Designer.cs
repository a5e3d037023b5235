namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    partial class CourseEditFm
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
            this.ColorLab = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.NameTb = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ShortNameTb = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveAndAddBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.SequenceTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ColorLab
            // 
            this.ColorLab.AutoSize = true;
            this.ColorLab.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ColorLab.Location = new System.Drawing.Point(127, 197);
            this.ColorLab.Name = "ColorLab";
            this.ColorLab.Size = new System.Drawing.Size(76, 16);
            this.ColorLab.TabIndex = 22;
            this.ColorLab.Text = "显示颜色";
            this.ColorLab.Visible = false;
            this.ColorLab.Click += new System.EventHandler(this.ColorLab_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(65, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 18;
            this.label3.Text = "简称：";
            // 
            // NameTb
            // 
            this.NameTb.Location = new System.Drawing.Point(130, 29);
            this.NameTb.Name = "NameTb";
            this.NameTb.Size = new System.Drawing.Size(209, 21);
            this.NameTb.TabIndex = 0;
            this.NameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(65, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "名称：";
            // 
            // ShortNameTb
            // 
            this.ShortNameTb.Location = new System.Drawing.Point(130, 86);
            this.ShortNameTb.Name = "ShortNameTb";
            this.ShortNameTb.Size = new System.Drawing.Size(209, 21);
            this.ShortNameTb.TabIndex = 1;
            this.ShortNameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveAndAddBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 255);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(404, 53);
            this.panel1.TabIndex = 25;
            // 
            // SaveAndAddBtn
            // 
            this.SaveAndAddBtn.Location = new System.Drawing.Point(12, 18);
            this.SaveAndAddBtn.Name = "SaveAndAddBtn";
            this.SaveAndAddBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveAndAddBtn.TabIndex = 3;
            this.SaveAndAddBtn.Text = "保存并新增";
            this.SaveAndAddBtn.UseVisualStyleBackColor = true;
            this.SaveAndAddBtn.Click += new System.EventHandler(this.SaveAndAddBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(326, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(254, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 4;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // SequenceTb
            // 
            this.SequenceTb.Location = new System.Drawing.Point(130, 145);
            this.SequenceTb.Name = "SequenceTb";
            this.SequenceTb.Size = new System.Drawing.Size(209, 21);
            this.SequenceTb.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(65, 148);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 29;
            this.label2.Text = "次序：";
            // 
            // CourseEditFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 308);
            this.Controls.Add(this.SequenceTb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ShortNameTb);
            this.Controls.Add(this.ColorLab);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NameTb);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CourseEditFm";
            this.Text = "课程编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CourseEditFm_FormClosing);
            this.Load += new System.EventHandler(this.CourseEditFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label ColorLab;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox NameTb;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ShortNameTb;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button SaveAndAddBtn;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.TextBox SequenceTb;
        private System.Windows.Forms.Label label2;
    }
}
