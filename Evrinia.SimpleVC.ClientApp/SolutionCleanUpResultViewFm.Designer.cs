namespace Evrinia.SimpleVC.ClientApp
{
    partial class SolutionCleanUpResultViewFm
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

        private void InitializeComponent()
        {
            this.CleanUpResultItemListBox = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CleanUpResultItemListBox
            // 
            this.CleanUpResultItemListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CleanUpResultItemListBox.FormattingEnabled = true;
            this.CleanUpResultItemListBox.ItemHeight = 12;
            this.CleanUpResultItemListBox.Location = new System.Drawing.Point(0, 0);
            this.CleanUpResultItemListBox.Name = "CleanUpResultItemListBox";
            this.CleanUpResultItemListBox.Size = new System.Drawing.Size(544, 303);
            this.CleanUpResultItemListBox.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 303);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 58);
            this.panel1.TabIndex = 1;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(438, 23);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // SolutionCleanUpResultViewFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 361);
            this.Controls.Add(this.CleanUpResultItemListBox);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(552, 388);
            this.Name = "SolutionCleanUpResultViewFm";
            this.Text = "SolutionCleanUpResultViewFm";
            this.Load += new System.EventHandler(this.SolutionCleanUpResultViewFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox CleanUpResultItemListBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button OkBtn;
    }
}
