namespace Evrinia.SimpleVC.ClientApp
{
    partial class TopmostScheduleViewFm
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
            this.SuspendLayout();
            // 
            // TopmostScheduleViewFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 260);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "TopmostScheduleViewFm";
            this.ShowInTaskbar = false;
            this.Text = "浮动课表";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TopmostScheduleViewFm_Load);
            this.Resize += new System.EventHandler(this.TopmostScheduleViewFm_Resize);
            this.ResumeLayout(false);
        }
    }
}
