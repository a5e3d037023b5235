namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    partial class GroupEditFm_CommonLesson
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.SaveAndAddBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.NameTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SequenceTb = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveAndAddBtn
            // 
            this.SaveAndAddBtn.Location = new System.Drawing.Point(12, 18);
            this.SaveAndAddBtn.Name = "SaveAndAddBtn";
            this.SaveAndAddBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveAndAddBtn.TabIndex = 2;
            this.SaveAndAddBtn.Text = "保存并新增";
            this.SaveAndAddBtn.UseVisualStyleBackColor = true;
            this.SaveAndAddBtn.Click += new System.EventHandler(this.SaveAndAddBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveAndAddBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 144);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 53);
            this.panel1.TabIndex = 41;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(258, 18);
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
            this.OkBtn.Location = new System.Drawing.Point(186, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // NameTb
            // 
            this.NameTb.Location = new System.Drawing.Point(86, 53);
            this.NameTb.Name = "NameTb";
            this.NameTb.Size = new System.Drawing.Size(209, 21);
            this.NameTb.TabIndex = 38;
            this.NameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 42;
            this.label2.Text = "次序：";
            // 
            // SequenceTb
            // 
            this.SequenceTb.Location = new System.Drawing.Point(86, 89);
            this.SequenceTb.Name = "SequenceTb";
            this.SequenceTb.Size = new System.Drawing.Size(209, 21);
            this.SequenceTb.TabIndex = 43;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 37;
            this.label1.Text = "名称：";
            // 
            // GroupEditFm_CommonLesson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 197);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.NameTb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SequenceTb);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommonLessonGroupEditFm";
            this.Text = "课务规则组编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommonLessonGroupEditFm_FormClosing);
            this.Load += new System.EventHandler(this.CommonLessonGroupEditFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Button SaveAndAddBtn;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button CancelBtn;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.TextBox NameTb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox SequenceTb;
        private System.Windows.Forms.Label label1;
    }
}
