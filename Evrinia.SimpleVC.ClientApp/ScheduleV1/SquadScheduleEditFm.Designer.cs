namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    partial class SquadScheduleEditFm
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

        private System.Windows.Forms.DataGridView NewGrid(string name)
        {
            var grid = new System.Windows.Forms.DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.Name = name;
            grid.ReadOnly = true;
            grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            return grid;
        }

        private System.Windows.Forms.ToolStripButton NewButton(string name, string text, System.EventHandler click)
        {
            var button = new System.Windows.Forms.ToolStripButton(text);
            button.Name = name;
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.InfoTab = new System.Windows.Forms.TabControl();
            this.UnScheduledPage = new System.Windows.Forms.TabPage("未排课节");
            this.RuleSourcePage = new System.Windows.Forms.TabPage("规则来源");
            this.ClashSourcePage = new System.Windows.Forms.TabPage("冲突来源");
            this.UnScheduledGrid = NewGrid("UnScheduledGrid");
            this.RuleSourceGrid = NewGrid("RuleSourceGrid");
            this.ClashSourceGrid = NewGrid("ClashSourceGrid");
            this.squadScheduleEditGrid1 = new SquadScheduleEditGrid();
            this.MTool = new System.Windows.Forms.ToolStrip();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.InfoTab.SuspendLayout();
            this.MTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.InfoTab);
            this.splitContainer1.Panel2.Controls.Add(this.squadScheduleEditGrid1);
            this.splitContainer1.Size = new System.Drawing.Size(472, 328);
            this.splitContainer1.SplitterDistance = 108;
            // 
            // InfoTab
            // 
            this.InfoTab.Controls.Add(this.UnScheduledPage);
            this.InfoTab.Controls.Add(this.RuleSourcePage);
            this.InfoTab.Controls.Add(this.ClashSourcePage);
            this.InfoTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoTab.Name = "InfoTab";
            this.UnScheduledPage.Controls.Add(this.UnScheduledGrid);
            this.RuleSourcePage.Controls.Add(this.RuleSourceGrid);
            this.ClashSourcePage.Controls.Add(this.ClashSourceGrid);
            this.UnScheduledGrid.AllowDrop = true;
            this.UnScheduledGrid.MultiSelect = false;
            // 
            // squadScheduleEditGrid1
            // 
            this.squadScheduleEditGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.squadScheduleEditGrid1.Name = "squadScheduleEditGrid1";
            // 
            // MTool
            // 
            this.MTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            NewButton("CloseOtherScheduleFmTs", "其它全部关闭", this.CloseOtherScheduleFmTs_Click),
            NewButton("LockTs", "课表锁定", this.LockTs_Click),
            NewButton("unLockTs", "课表解锁", this.unLockTs_Click),
            NewButton("ScheduleFailActsTs", "排未排课节", this.ScheduleFailActsTs_Click),
            new System.Windows.Forms.ToolStripSeparator(),
            NewButton("RuleTs", "规则", this.RuleTs_Click)});
            this.MTool.Name = "MTool";
            // 
            // SquadScheduleEditFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 353);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.MTool);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 380);
            this.Name = "SquadScheduleEditFm";
            this.Text = "班级课表";
            this.Load += new System.EventHandler(this.SquadScheduleEditFm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.InfoTab.ResumeLayout(false);
            this.MTool.ResumeLayout(false);
            this.MTool.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SquadScheduleEditGrid squadScheduleEditGrid1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl InfoTab;
        private System.Windows.Forms.TabPage UnScheduledPage;
        private System.Windows.Forms.TabPage RuleSourcePage;
        private System.Windows.Forms.TabPage ClashSourcePage;
        private System.Windows.Forms.DataGridView UnScheduledGrid;
        private System.Windows.Forms.DataGridView RuleSourceGrid;
        private System.Windows.Forms.DataGridView ClashSourceGrid;
        private System.Windows.Forms.ToolStrip MTool;
    }
}
