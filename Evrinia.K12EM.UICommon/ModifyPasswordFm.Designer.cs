namespace Evrinia.K12EM.UICommon
{
    partial class ModifyPasswordFm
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
            this.OldPasswordTb = new System.Windows.Forms.TextBox();
            this.NewPasswordTb = new System.Windows.Forms.TextBox();
            this.ConfirmTb = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 24);
            this.label1.Name = "label1";
            this.label1.Text = "原口令：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 56);
            this.label2.Name = "label2";
            this.label2.Text = "新口令：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 88);
            this.label3.Name = "label3";
            this.label3.Text = "确认新口令：";
            // 
            // OldPasswordTb
            // 
            this.OldPasswordTb.Location = new System.Drawing.Point(108, 21);
            this.OldPasswordTb.Name = "OldPasswordTb";
            this.OldPasswordTb.PasswordChar = '*';
            this.OldPasswordTb.Size = new System.Drawing.Size(200, 21);
            this.OldPasswordTb.TabIndex = 0;
            // 
            // NewPasswordTb
            // 
            this.NewPasswordTb.Location = new System.Drawing.Point(108, 53);
            this.NewPasswordTb.Name = "NewPasswordTb";
            this.NewPasswordTb.PasswordChar = '*';
            this.NewPasswordTb.Size = new System.Drawing.Size(200, 21);
            this.NewPasswordTb.TabIndex = 1;
            // 
            // ConfirmTb
            // 
            this.ConfirmTb.Location = new System.Drawing.Point(108, 85);
            this.ConfirmTb.Name = "ConfirmTb";
            this.ConfirmTb.PasswordChar = '*';
            this.ConfirmTb.Size = new System.Drawing.Size(200, 21);
            this.ConfirmTb.TabIndex = 2;
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(152, 124);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 3;
            this.OkBtn.Text = "确定";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(233, 124);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "取消";
            // 
            // ModifyPasswordFm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(336, 164);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OldPasswordTb);
            this.Controls.Add(this.NewPasswordTb);
            this.Controls.Add(this.ConfirmTb);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyPasswordFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改口令";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModifyPasswordFm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox OldPasswordTb;
        private System.Windows.Forms.TextBox NewPasswordTb;
        private System.Windows.Forms.TextBox ConfirmTb;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
