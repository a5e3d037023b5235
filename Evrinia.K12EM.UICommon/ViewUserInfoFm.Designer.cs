namespace Evrinia.K12EM.UICommon
{
    partial class ViewUserInfoFm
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
            this.LoginIdLab = new System.Windows.Forms.Label();
            this.NameLab = new System.Windows.Forms.Label();
            this.CustomerNameLab = new System.Windows.Forms.Label();
            this.ServiceUrlLab = new System.Windows.Forms.Label();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Text = "登录名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 52);
            this.label2.Name = "label2";
            this.label2.Text = "姓名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 80);
            this.label3.Name = "label3";
            this.label3.Text = "单位：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 108);
            this.label4.Name = "label4";
            this.label4.Text = "服务器：";
            // 
            // LoginIdLab
            // 
            this.LoginIdLab.AutoSize = true;
            this.LoginIdLab.Location = new System.Drawing.Point(96, 24);
            this.LoginIdLab.Name = "LoginIdLab";
            // 
            // NameLab
            // 
            this.NameLab.AutoSize = true;
            this.NameLab.Location = new System.Drawing.Point(96, 52);
            this.NameLab.Name = "NameLab";
            // 
            // CustomerNameLab
            // 
            this.CustomerNameLab.AutoSize = true;
            this.CustomerNameLab.Location = new System.Drawing.Point(96, 80);
            this.CustomerNameLab.Name = "CustomerNameLab";
            // 
            // ServiceUrlLab
            // 
            this.ServiceUrlLab.AutoSize = true;
            this.ServiceUrlLab.Location = new System.Drawing.Point(96, 108);
            this.ServiceUrlLab.Name = "ServiceUrlLab";
            // 
            // CloseBtn
            // 
            this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseBtn.Location = new System.Drawing.Point(281, 140);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 0;
            this.CloseBtn.Text = "关闭";
            // 
            // ViewUserInfoFm
            // 
            this.AcceptButton = this.CloseBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(384, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.LoginIdLab);
            this.Controls.Add(this.NameLab);
            this.Controls.Add(this.CustomerNameLab);
            this.Controls.Add(this.ServiceUrlLab);
            this.Controls.Add(this.CloseBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewUserInfoFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户信息";
            this.Load += new System.EventHandler(this.ViewUserInfoFm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label LoginIdLab;
        private System.Windows.Forms.Label NameLab;
        private System.Windows.Forms.Label CustomerNameLab;
        private System.Windows.Forms.Label ServiceUrlLab;
        private System.Windows.Forms.Button CloseBtn;
    }
}
