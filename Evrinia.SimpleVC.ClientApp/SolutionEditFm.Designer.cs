namespace Evrinia.SimpleVC.ClientApp
{
    partial class SolutionEditFm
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.NameTb = new System.Windows.Forms.TextBox();
            this.SequenceTb = new System.Windows.Forms.TextBox();
            this.RecycleModeCb = new System.Windows.Forms.ComboBox();
            this.SectionsPnl = new System.Windows.Forms.FlowLayoutPanel();
            this.DaysPnl = new System.Windows.Forms.FlowLayoutPanel();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "方案名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 52);
            this.label2.Name = "label2";
            this.label2.Text = "次序：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 84);
            this.label3.Name = "label3";
            this.label3.Text = "循环方式：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 116);
            this.label4.Name = "label4";
            this.label4.Text = "每天课节：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 152);
            this.label5.Name = "label5";
            this.label5.Text = "上课日：";
            // 
            // NameTb
            // 
            this.NameTb.Location = new System.Drawing.Point(96, 17);
            this.NameTb.Name = "NameTb";
            this.NameTb.Size = new System.Drawing.Size(300, 21);
            this.NameTb.TabIndex = 0;
            this.NameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            // 
            // SequenceTb
            // 
            this.SequenceTb.Location = new System.Drawing.Point(96, 49);
            this.SequenceTb.Name = "SequenceTb";
            this.SequenceTb.Size = new System.Drawing.Size(100, 21);
            this.SequenceTb.TabIndex = 1;
            // 
            // RecycleModeCb
            // 
            this.RecycleModeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RecycleModeCb.Location = new System.Drawing.Point(96, 81);
            this.RecycleModeCb.Name = "RecycleModeCb";
            this.RecycleModeCb.Size = new System.Drawing.Size(150, 20);
            this.RecycleModeCb.TabIndex = 2;
            // 
            // SectionsPnl
            // 
            this.SectionsPnl.Location = new System.Drawing.Point(92, 110);
            this.SectionsPnl.Name = "SectionsPnl";
            this.SectionsPnl.Size = new System.Drawing.Size(380, 30);
            this.SectionsPnl.TabIndex = 3;
            // 
            // DaysPnl
            // 
            this.DaysPnl.Location = new System.Drawing.Point(92, 146);
            this.DaysPnl.Name = "DaysPnl";
            this.DaysPnl.Size = new System.Drawing.Size(380, 54);
            this.DaysPnl.TabIndex = 4;
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(316, 212);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "确定";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(397, 212);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "取消";
            // 
            // SolutionEditFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(490, 250);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.NameTb);
            this.Controls.Add(this.SequenceTb);
            this.Controls.Add(this.RecycleModeCb);
            this.Controls.Add(this.SectionsPnl);
            this.Controls.Add(this.DaysPnl);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolutionEditFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "排课方案属性";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SolutionEditFm_FormClosing);
            this.Load += new System.EventHandler(this.SolutionEditFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox NameTb;
        private System.Windows.Forms.TextBox SequenceTb;
        private System.Windows.Forms.ComboBox RecycleModeCb;
        private System.Windows.Forms.FlowLayoutPanel SectionsPnl;
        private System.Windows.Forms.FlowLayoutPanel DaysPnl;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
