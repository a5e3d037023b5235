namespace Evrinia.SimpleVC.ClientApp
{
    partial class DeliverSolutionFm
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
            this.LoginIdTb = new System.Windows.Forms.TextBox();
            this.UserNameLab = new System.Windows.Forms.Label();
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 52);
            this.label2.Name = "label2";
            this.label2.Text = "转交给(登录名)：";
            // 
            // SolutionLab
            // 
            this.SolutionLab.AutoSize = true;
            this.SolutionLab.Location = new System.Drawing.Point(124, 20);
            this.SolutionLab.Name = "SolutionLab";
            // 
            // LoginIdTb
            // 
            this.LoginIdTb.Location = new System.Drawing.Point(124, 49);
            this.LoginIdTb.Name = "LoginIdTb";
            this.LoginIdTb.Size = new System.Drawing.Size(120, 21);
            this.LoginIdTb.TabIndex = 0;
            this.LoginIdTb.TextChanged += new System.EventHandler(this.LoginIdTb_TextChanged);
            // 
            // UserNameLab
            // 
            this.UserNameLab.AutoSize = true;
            this.UserNameLab.Location = new System.Drawing.Point(250, 52);
            this.UserNameLab.Name = "UserNameLab";
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(188, 88);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "转交";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(269, 88);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "取消";
            // 
            // DeliverSolutionFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(364, 126);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SolutionLab);
            this.Controls.Add(this.LoginIdTb);
            this.Controls.Add(this.UserNameLab);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliverSolutionFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "转交排课方案";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeliverSolutionFm_FormClosing);
            this.Load += new System.EventHandler(this.DeliverSolutionFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label SolutionLab;
        private System.Windows.Forms.TextBox LoginIdTb;
        private System.Windows.Forms.Label UserNameLab;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
