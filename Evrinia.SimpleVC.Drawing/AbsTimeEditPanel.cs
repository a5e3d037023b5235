/*
 * Wraps an AbsTimeEditGrid that fills the control above a bottom-docked hint label, and exposes
 * the grid's read-only flag, colour and schedule settings, solution and time values as its own
 * properties. Each property simply forwards to the grid. The ReadOnly, ColorCfg, ScheduleCfg and
 * Solution accessors check the grid for null and yield false or null when it is absent, while
 * Values and Clear call it directly. InitializeComponent runs in the constructor, so the grid
 * exists before any caller touches these properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    public class AbsTimeEditPanel : UserControl
    {
        #region 组件设计器生成的代码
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
            // Only the designer container is disposed here; child controls in Controls are
            // released by base.Dispose.
            if (disposing && (components != null))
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
            this.label1 = new System.Windows.Forms.Label();
            this.absTimeEditGrid1 = new Evrinia.SimpleVC.Drawing.AbsTimeEditGrid();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(0, 297);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(217, 14);
            this.label1.TabIndex = 27;
            this.label1.Text = "按住鼠标左键涂刷定义，右键清除";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // absTimeEditGrid1
            //
            this.absTimeEditGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.absTimeEditGrid1.Location = new System.Drawing.Point(0, 0);
            this.absTimeEditGrid1.Name = "absTimeEditGrid1";
            this.absTimeEditGrid1.ReadOnly = false;
            this.absTimeEditGrid1.Size = new System.Drawing.Size(371, 297);
            this.absTimeEditGrid1.TabIndex = 28;
            //
            // AbsTimeEditPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.absTimeEditGrid1);
            this.Controls.Add(this.label1);
            this.Name = "AbsTimeEditPanel";
            this.Size = new System.Drawing.Size(371, 311);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Label label1;
        /// <summary>
        /// Holds all edited state; every public member below reads or writes through this grid.
        /// </summary>
        private AbsTimeEditGrid absTimeEditGrid1;
        #endregion

        public AbsTimeEditPanel()
        {
            // Creates the grid and label that the property accessors depend on.
            InitializeComponent();
        }

        public bool ReadOnly
        {
            set
            {
                if (absTimeEditGrid1 != null)
                    absTimeEditGrid1.ReadOnly = value;
            }
            get
            {
                // Reports false instead of throwing when the grid has not been created.
                return absTimeEditGrid1 != null && absTimeEditGrid1.ReadOnly;
            }
        }

        /// <summary>
        /// Hidden from designer serialization, so the configuration object is not written into the
        /// hosting form's generated code; the same applies to ScheduleCfg, Solution and Values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Evrinia.SimpleVC.Model.ColorConfig ColorCfg
        {
            set
            {
                if (absTimeEditGrid1 != null)
                    absTimeEditGrid1.ColorCfg = value;
            }
            get
            {
                return absTimeEditGrid1 == null ? null : absTimeEditGrid1.ColorCfg;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Evrinia.SimpleVC.Model.ScheduleViewCfg ScheduleCfg
        {
            set
            {
                if (absTimeEditGrid1 != null)
                    absTimeEditGrid1.ScheduleCfg = value;
            }
            get
            {
                return absTimeEditGrid1 == null ? null : absTimeEditGrid1.ScheduleCfg;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VcSolution Solution
        {
            set
            {
                if (absTimeEditGrid1 != null)
                    absTimeEditGrid1.Solution = value;
            }
            get
            {
                return absTimeEditGrid1 == null ? null : absTimeEditGrid1.Solution;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<VcTime> Values
        {
            get
            {
                return absTimeEditGrid1.Values;
            }
            set
            {
                absTimeEditGrid1.Values = value;
            }
        }

        public void Clear()
        {
            absTimeEditGrid1.Clear();
            // Returns keyboard focus to the grid once its contents are cleared.
            absTimeEditGrid1.Focus();
        }
    }
}
