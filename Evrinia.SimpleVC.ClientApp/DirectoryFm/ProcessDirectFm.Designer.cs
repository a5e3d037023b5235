namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class ProcessDirectFm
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
            this.ProcessButtonGroup = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.SuspendLayout();
            // 
            // ProcessButtonGroup
            // 
            this.ProcessButtonGroup.ButtonHeight = 29;
            this.ProcessButtonGroup.ButtonWidth_Group = 150;
            this.ProcessButtonGroup.ButtonWidth_Item = 150;
            this.ProcessButtonGroup.Distance_GroupItem = 30;
            this.ProcessButtonGroup.Distance_ItemItem = 6;
            this.ProcessButtonGroup.FillColor = System.Drawing.SystemColors.Control;
            this.ProcessButtonGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ProcessButtonGroup.Items.Add("调课");
            this.ProcessButtonGroup.Items.Add("代课");
            this.ProcessButtonGroup.Location = new System.Drawing.Point(135, 100);
            this.ProcessButtonGroup.Name = "ProcessButtonGroup";
            this.ProcessButtonGroup.Size = new System.Drawing.Size(380, 117);
            this.ProcessButtonGroup.TabIndex = 1;
            this.ProcessButtonGroup.Text = "调课代课";
            this.ProcessButtonGroup.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // ProcessDirectFm
            // 
            this.ClientSize = new System.Drawing.Size(766, 513);
            this.Controls.Add(this.ProcessButtonGroup);
            this.Name = "ProcessDirectFm";
            this.Text = "调课代课管理";
            this.Controls.SetChildIndex(this.ProcessButtonGroup, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private TorsaRen.Extend.ControlEx.ShadowButtonGroup ProcessButtonGroup;
    }
}
