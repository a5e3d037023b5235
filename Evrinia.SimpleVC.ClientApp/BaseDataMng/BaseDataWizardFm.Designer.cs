namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    partial class BaseDataWizardFm<T>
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
            this.TopPanel = new System.Windows.Forms.Panel();
            this.NamesLab = new System.Windows.Forms.Label();
            this.NamesTb = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(404, 0);
            // 
            // NamesLab
            // 
            this.NamesLab.Dock = System.Windows.Forms.DockStyle.Top;
            this.NamesLab.Padding = new System.Windows.Forms.Padding(8, 6, 0, 0);
            this.NamesLab.Size = new System.Drawing.Size(404, 24);
            this.NamesLab.Text = "名称（每行一个，已有的名称跳过）：";
            // 
            // NamesTb
            // 
            this.NamesTb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NamesTb.Multiline = true;
            this.NamesTb.Name = "NamesTb";
            this.NamesTb.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NamesTb.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Size = new System.Drawing.Size(404, 53);
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(254, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "导入";
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(326, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "取消";
            // 
            // BaseDataWizardFm
            // 
            this.CancelButton = this.CancelBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 400);
            this.Controls.Add(this.NamesTb);
            this.Controls.Add(this.NamesLab);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 360);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseDataWizardFm_FormClosing);
            this.Load += new System.EventHandler(this.BaseDataWizardFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 附加项的位置，子类加控件并设高度
        /// </summary>
        protected System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Label NamesLab;
        private System.Windows.Forms.TextBox NamesTb;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
