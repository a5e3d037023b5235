/*
 * Lists the scheduling solutions in a read-only grid and lets the user open a publish dialog for
 * one of them. Load binds the grid to the result of QuerySolution(null), passing a name built from
 * the customer name. Each selection change recomputes whether the publish button is enabled.
 * Publishing then queries and rebinds the same list.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ExportMng
{
    public class WebPublishMngFm : Form
    {
        /// <summary>
        /// Assigned in Load; SetControlEnabled and PublishTs_Click dereference it, so they need
        /// Load to have run first.
        /// </summary>
        private IGridViewBind<EnVCSolution> Bind;

        protected DataGridView MainGrid;
        protected ToolStrip MainTs;
        protected ToolStripButton PublishTs;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebPublishMngFm));
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.PublishTs = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).BeginInit();
            this.MainTs.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainGrid
            // 
            this.MainGrid.AllowUserToAddRows = false;
            this.MainGrid.AllowUserToDeleteRows = false;
            this.MainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainGrid.Location = new System.Drawing.Point(0, 25);
            this.MainGrid.MultiSelect = false;
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.Size = new System.Drawing.Size(472, 268);
            this.MainGrid.TabIndex = 17;
            this.MainGrid.SelectionChanged += new System.EventHandler(this.MainGrid_SelectionChanged);
            this.MainGrid.DoubleClick += new System.EventHandler(this.MainGrid_DoubleClick);
            // 
            // MainTs
            // 
            this.MainTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PublishTs});
            this.MainTs.Location = new System.Drawing.Point(0, 0);
            this.MainTs.Name = "MainTs";
            this.MainTs.Size = new System.Drawing.Size(472, 25);
            this.MainTs.TabIndex = 18;
            this.MainTs.Text = "toolStrip1";
            // 
            // PublishTs
            // 
            this.PublishTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.PublishTs.Image = ((System.Drawing.Image)(resources.GetObject("PublishTs.Image")));
            this.PublishTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PublishTs.Name = "PublishTs";
            this.PublishTs.Size = new System.Drawing.Size(33, 22);
            this.PublishTs.Text = "发布";
            this.PublishTs.ToolTipText = "发布";
            this.PublishTs.Click += new System.EventHandler(this.PublishTs_Click);
            // 
            // WebPublishFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 293);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "WebPublishFm";
            this.Text = "课表网上发布";
            this.Load += new System.EventHandler(this.WebPublishFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it
        /// unless components are added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public WebPublishMngFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer wires Load to this name, not to the class name. Renaming the method means
        /// updating InitializeComponent as well.
        /// </summary>
        private void WebPublishFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<EnVCSolution>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            var solutionList = VCApp.BizLogic.SolutionMng.QuerySolution(null);
            // The second argument must stay the same string as the one built in PublishTs_Click,
            // which rebinds with it.
            Bind.Binding(solutionList, VCApp.BizLogic.LoginInfo.User.CustomerName + "_排课方案");
            SetControlEnabled();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }
        protected void SetControlEnabled()
        {
            // The grid allows no multi-select, so the button is disabled when no row is selected.
            var enabled = Bind.IsOnlyOneSelect;
            PublishTs.Enabled = enabled;
        }
        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Double-click publishes only when the button is enabled, that is, when exactly one
            // solution is selected.
            if (PublishTs.Enabled) ExWinFm.ControlClick(PublishTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }
        private void PublishTs_Click(object sender, EventArgs e)
        {
            // The dialog works on the selected solution.
            using (WebPublishEditFm fm = new WebPublishEditFm{ Value=Bind.Current })
                fm.ShowDialog();
            // After the dialog closes, whatever its result, the list is queried and rebound again.
            // The selection is reset, so the button state is recomputed.
            var solutionList = VCApp.BizLogic.SolutionMng.QuerySolution(null);
            // Uses the same customer-based name as Load.
            Bind.Binding(solutionList, VCApp.BizLogic.LoginInfo.User.CustomerName + "_排课方案");
            SetControlEnabled();
        }
    }
}
