namespace Evrinia.SimpleVC.ClientApp.ExportMng
{
    partial class WebPublishEditFm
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
            this.SolutionLab = new System.Windows.Forms.Label();
            this.IsPublishedCb = new System.Windows.Forms.CheckBox();
            this.PublishKeyTb = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "排课方案：";
            // 
            // SolutionLab
            // 
            this.SolutionLab.AutoSize = true;
            this.SolutionLab.Location = new System.Drawing.Point(96, 20);
            this.SolutionLab.Name = "SolutionLab";
            // 
            // IsPublishedCb
            // 
            this.IsPublishedCb.AutoSize = true;
            this.IsPublishedCb.Location = new System.Drawing.Point(96, 48);
            this.IsPublishedCb.Name = "IsPublishedCb";
            this.IsPublishedCb.TabIndex = 0;
            this.IsPublishedCb.Text = "在网上发布此方案的课表";
            this.IsPublishedCb.CheckedChanged += new System.EventHandler(this.IsPublishedCb_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 80);
            this.label2.Name = "label2";
            this.label2.Text = "访问键：";
            // 
            // PublishKeyTb
            // 
            this.PublishKeyTb.Location = new System.Drawing.Point(96, 77);
            this.PublishKeyTb.Name = "PublishKeyTb";
            this.PublishKeyTb.Size = new System.Drawing.Size(248, 21);
            this.PublishKeyTb.TabIndex = 1;
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(188, 114);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "确定";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(269, 114);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 3;
            this.CancelBtn.Text = "取消";
            // 
            // WebPublishEditFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(364, 152);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SolutionLab);
            this.Controls.Add(this.IsPublishedCb);
            this.Controls.Add(this.PublishKeyTb);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebPublishEditFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "课表网上发布";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebPublishEditFm_FormClosing);
            this.Load += new System.EventHandler(this.WebPublishEditFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label SolutionLab;
        private System.Windows.Forms.CheckBox IsPublishedCb;
        private System.Windows.Forms.TextBox PublishKeyTb;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
