namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class SystemMngDirectFm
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
            this.SystemButtonGroup = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.SuspendLayout();
            // 
            // SystemButtonGroup
            // 
            this.SystemButtonGroup.ButtonHeight = 29;
            this.SystemButtonGroup.ButtonWidth_Group = 150;
            this.SystemButtonGroup.ButtonWidth_Item = 150;
            this.SystemButtonGroup.Distance_GroupItem = 30;
            this.SystemButtonGroup.Distance_ItemItem = 6;
            this.SystemButtonGroup.FillColor = System.Drawing.SystemColors.Control;
            this.SystemButtonGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SystemButtonGroup.Items.Add("查看注册信息");
            this.SystemButtonGroup.Items.Add("修改注册信息");
            this.SystemButtonGroup.Items.Add("修改口令");
            this.SystemButtonGroup.Items.Add("显示与操作习惯配置");
            this.SystemButtonGroup.Items.Add("配色");
            this.SystemButtonGroup.Location = new System.Drawing.Point(135, 100);
            this.SystemButtonGroup.Name = "SystemButtonGroup";
            this.SystemButtonGroup.Size = new System.Drawing.Size(380, 222);
            this.SystemButtonGroup.TabIndex = 1;
            this.SystemButtonGroup.Text = "系统与设置";
            this.SystemButtonGroup.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // SystemMngDirectFm
            // 
            this.ClientSize = new System.Drawing.Size(766, 513);
            this.Controls.Add(this.SystemButtonGroup);
            this.Name = "SystemMngDirectFm";
            this.Text = "系统设置";
            this.Controls.SetChildIndex(this.SystemButtonGroup, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private TorsaRen.Extend.ControlEx.ShadowButtonGroup SystemButtonGroup;
    }
}
