/*
 * Shows a read-only grid bound to classroom records under a toolbar, and starts a lesson exchange
 * from the add button. InitializeComponent builds the controls and hooks Load and the add click.
 * Load then attaches the grid binding and the window memory helper. Adding asks for a teacher and
 * passes the choice to a modal ActExchangeEditFm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp.BaseDataSelect;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ProcessMng
{
    /// <summary>
    /// Screen for lesson exchanges. A new exchange begins by choosing the teacher whose lessons
    /// will be moved.
    /// </summary>
    public class ActExchangeMngFm : Form
    {
        /// <summary>
        /// Null until Load runs, so code that runs before the form loads cannot use it.
        /// </summary>
        TorsaRen.Framework.GridBind.WinForm.IGridViewBind<EnVCClassroom> Bind;

        protected System.Windows.Forms.DataGridView MainGrid;
        protected System.Windows.Forms.ToolStrip MainTs;
        protected System.Windows.Forms.ToolStripButton AddTs;
        protected System.Windows.Forms.ToolStripButton EditTs;
        protected System.Windows.Forms.ToolStripButton DeleteTs;

        private System.ComponentModel.IContainer components = null;

        public ActExchangeMngFm()
        {
            InitializeComponent();
        }

        private void ActExchangeMngFm_Load(object sender, EventArgs e)
        {
            // This runs on Load, after InitializeComponent has created MainGrid, so the binding
            // attaches to an existing grid.
            Bind = new TorsaRen.Framework.GridBind.WinForm.GridViewBind<EnVCClassroom>
                (MainGrid, VCApp.UserConfig, VCApp.BindToExcel);

            new TorsaRen.Extend.ControlEx.FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            KeyValue<bool, EnVCTeacher> kv = BaseDataSelectCommon.SelectTeacher(
                     "请选择需要调课的教师",
                     null, null, false);

            // Key is false when no teacher was chosen, and the editor is not opened.
            if (!kv.Key) return;

            // The using block disposes the editor once ShowDialog returns, because a modal form is
            // not disposed on close.
            using (ActExchangeEditFm Fm = new ActExchangeEditFm())
            {
                Fm.Teacher = kv.Value;
                // The editor is modal, so AddTs_Click returns only after it closes.
                Fm.ShowDialog();
            }
        }

        /// <summary>
        /// Owned components are released only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are set up and resumed at the end. MainGrid is
        /// added before MainTs, so the toolbar docks at the top and the grid fills the remaining
        /// space.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActExchangeMngFm));
            this.MainGrid = new System.Windows.Forms.DataGridView();
            this.MainTs = new System.Windows.Forms.ToolStrip();
            this.AddTs = new System.Windows.Forms.ToolStripButton();
            this.EditTs = new System.Windows.Forms.ToolStripButton();
            this.DeleteTs = new System.Windows.Forms.ToolStripButton();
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
            this.MainGrid.Name = "MainGrid";
            this.MainGrid.ReadOnly = true;
            this.MainGrid.RowTemplate.Height = 23;
            this.MainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MainGrid.Size = new System.Drawing.Size(547, 422);
            this.MainGrid.TabIndex = 15;
            // 
            // MainTs
            // 
            this.MainTs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTs,
            this.EditTs,
            this.DeleteTs});
            this.MainTs.Location = new System.Drawing.Point(0, 0);
            this.MainTs.Name = "MainTs";
            this.MainTs.Size = new System.Drawing.Size(547, 25);
            this.MainTs.TabIndex = 16;
            this.MainTs.Text = "toolStrip1";
            // 
            // AddTs
            // 
            this.AddTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AddTs.Image = ((System.Drawing.Image)(resources.GetObject("AddTs.Image")));
            this.AddTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddTs.Name = "AddTs";
            this.AddTs.Size = new System.Drawing.Size(33, 22);
            this.AddTs.Text = "新增";
            this.AddTs.Click += new System.EventHandler(this.AddTs_Click);
            // 
            // EditTs
            // 
            this.EditTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.EditTs.Image = ((System.Drawing.Image)(resources.GetObject("EditTs.Image")));
            this.EditTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditTs.Name = "EditTs";
            this.EditTs.Size = new System.Drawing.Size(33, 22);
            this.EditTs.Text = "编辑";
            // 
            // DeleteTs
            // 
            this.DeleteTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.DeleteTs.Image = ((System.Drawing.Image)(resources.GetObject("DeleteTs.Image")));
            this.DeleteTs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteTs.Name = "DeleteTs";
            this.DeleteTs.Size = new System.Drawing.Size(33, 22);
            this.DeleteTs.Text = "删除";
            // 
            // ActExchangeMngFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 447);
            this.Controls.Add(this.MainGrid);
            this.Controls.Add(this.MainTs);
            this.Name = "ActExchangeMngFm";
            this.Text = "调课管理";
            this.Load += new System.EventHandler(this.ActExchangeMngFm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainGrid)).EndInit();
            this.MainTs.ResumeLayout(false);
            this.MainTs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
