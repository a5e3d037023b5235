namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    partial class RuleDirectFm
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
            this.OtherRuleButtonGroup = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.shadowButtonGroup3 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.shadowButtonGroup1 = new TorsaRen.Extend.ControlEx.ShadowButtonGroup();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.Location = new System.Drawing.Point(634, 25);
            // 
            // OtherRuleButtonGroup
            // 
            this.OtherRuleButtonGroup.ButtonHeight = 29;
            this.OtherRuleButtonGroup.ButtonWidth_Group = 150;
            this.OtherRuleButtonGroup.ButtonWidth_Item = 150;
            this.OtherRuleButtonGroup.Distance_GroupItem = 45;
            this.OtherRuleButtonGroup.Distance_ItemItem = 6;
            this.OtherRuleButtonGroup.FillColor = System.Drawing.SystemColors.Control;
            this.OtherRuleButtonGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OtherRuleButtonGroup.Image = null;
            this.OtherRuleButtonGroup.ImageLeft = -5;
            this.OtherRuleButtonGroup.ImageTop = -15;
            this.OtherRuleButtonGroup.Items.Add("连堂课开始时间");
            this.OtherRuleButtonGroup.Location = new System.Drawing.Point(136, 107);
            this.OtherRuleButtonGroup.Name = "OtherRuleButtonGroup";
            this.OtherRuleButtonGroup.Size = new System.Drawing.Size(414, 47);
            this.OtherRuleButtonGroup.TabIndex = 54;
            this.OtherRuleButtonGroup.Text = "全局设置";
            this.OtherRuleButtonGroup.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // shadowButtonGroup3
            // 
            this.shadowButtonGroup3.ButtonHeight = 29;
            this.shadowButtonGroup3.ButtonWidth_Group = 150;
            this.shadowButtonGroup3.ButtonWidth_Item = 150;
            this.shadowButtonGroup3.Distance_GroupItem = 45;
            this.shadowButtonGroup3.Distance_ItemItem = 6;
            this.shadowButtonGroup3.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup3.Image = null;
            this.shadowButtonGroup3.ImageLeft = -5;
            this.shadowButtonGroup3.ImageTop = -15;
            this.shadowButtonGroup3.Items.Add("课务类型规则");
            this.shadowButtonGroup3.Items.Add("基础数据规则");
            this.shadowButtonGroup3.Items.Add("基础数据分组及规则");
            this.shadowButtonGroup3.Items.Add("年级课务规则");
            this.shadowButtonGroup3.Items.Add("特殊课务规则");
            this.shadowButtonGroup3.Location = new System.Drawing.Point(136, 160);
            this.shadowButtonGroup3.Name = "shadowButtonGroup3";
            this.shadowButtonGroup3.Size = new System.Drawing.Size(414, 188);
            this.shadowButtonGroup3.TabIndex = 56;
            this.shadowButtonGroup3.Text = "绝对时间规则";
            this.shadowButtonGroup3.ItemClick += new System.EventHandler<TorsaRen.Extend.ControlEx.ButtonGroupEventArgs>(this.ItemClick);
            // 
            // shadowButtonGroup1
            // 
            this.shadowButtonGroup1.ButtonHeight = 29;
            this.shadowButtonGroup1.ButtonWidth_Group = 150;
            this.shadowButtonGroup1.ButtonWidth_Item = 150;
            this.shadowButtonGroup1.Distance_GroupItem = 45;
            this.shadowButtonGroup1.Distance_ItemItem = 6;
            this.shadowButtonGroup1.FillColor = System.Drawing.SystemColors.Control;
            this.shadowButtonGroup1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.shadowButtonGroup1.Image = null;
            this.shadowButtonGroup1.ImageLeft = -5;
            this.shadowButtonGroup1.ImageTop = -15;
            this.shadowButtonGroup1.Items.Add("互斥规则");
            this.shadowButtonGroup1.Items.Add("约束规则");
            this.shadowButtonGroup1.Location = new System.Drawing.Point(136, 354);
            this.shadowButtonGroup1.Name = "shadowButtonGroup1";
            this.shadowButtonGroup1.Size = new System.Drawing.Size(414, 86);
            this.shadowButtonGroup1.TabIndex = 57;
            this.shadowButtonGroup1.Text = "相对规则";
            this.shadowButtonGroup1.Visible = false;
            // 
            // RuleDirectFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 513);
            this.Controls.Add(this.shadowButtonGroup1);
            this.Controls.Add(this.shadowButtonGroup3);
            this.Controls.Add(this.OtherRuleButtonGroup);
            this.Name = "RuleDirectFm";
            this.Text = "规则与策略管理";
            this.Load += new System.EventHandler(this.RuleDirectFm_Load);
            this.Controls.SetChildIndex(this.CloseBtn, 0);
            this.Controls.SetChildIndex(this.OtherRuleButtonGroup, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup3, 0);
            this.Controls.SetChildIndex(this.shadowButtonGroup1, 0);
            this.ResumeLayout(false);
        }

        private TorsaRen.Extend.ControlEx.ShadowButtonGroup OtherRuleButtonGroup;
        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup3;
        private TorsaRen.Extend.ControlEx.ShadowButtonGroup shadowButtonGroup1;
    }
}
