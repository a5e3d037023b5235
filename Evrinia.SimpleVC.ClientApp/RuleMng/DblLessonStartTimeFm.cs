/*
 * Dialog that edits the double-lesson start times of the current solution. On load it fills an
 * AbsTimeEditPanel from RuleValueMng, and while closing it writes the panel's values back only
 * when the dialog result is OK, so closing any other way discards the edits, including a Clear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 连堂课开始时间界面。
    /// </summary>
    public class DblLessonStartTimeFm : Form
    {
        #region 控件
        private Panel panel1;
        protected Button CancelBtn;
        protected Button OkBtn;
        private Button ClearBtn;
        private Label label1;
        /// <summary>
        /// Time grid holding the edited values. Its Values are filled on load and read on save.
        /// </summary>
        private AbsTimeEditPanel absTimeEditGrid1;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public DblLessonStartTimeFm()
        {
            // This must run first, because the grid is created inside InitializeComponent and the
            // following lines configure it.
            InitializeComponent();

            //设定界面
            this.absTimeEditGrid1.ScheduleCfg = VCApp.ViewStyle.UICfg;
            this.absTimeEditGrid1.ColorCfg = VCApp.ViewStyle.ColorCfg;

            // The grid receives its own VcSolution built from the current solution.
            this.absTimeEditGrid1.Solution = new VcSolution(VCApp.BizLogic.NowSolution);
        }
        #endregion
        #region 事件
        #region 清除按钮响应
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            // Clearing changes only the grid. Nothing is stored unless the form then closes with
            // OK.
            this.absTimeEditGrid1.Clear();
        }
        #endregion
        #region 加载界面
        private void DblLessonStartTimeFm_Load(object sender, EventArgs e)
        {
            this.absTimeEditGrid1.Values = VCApp.BizLogic.RuleValueMng.GetDoubleLessonStartTime(VCApp.BizLogic.NowSolution);

            // FormMemoryImpl is attached with the client configuration after the values are
            // loaded.
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }
        #endregion
        #region 关闭窗体
        private void DblLessonStartTimeFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OkBtn has its DialogResult set to OK in InitializeComponent. CancelBtn sets Cancel,
            // which skips saving.
            if (DialogResult == DialogResult.OK)
            {
                VCApp.BizLogic.RuleValueMng.SetDoubleLessonStartTime(VCApp.BizLogic.NowSolution, this.absTimeEditGrid1.Values);
            }
        }
        #endregion
        #endregion
        #region 释放资源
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
        #endregion
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.ClearBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.absTimeEditGrid1 = new Evrinia.SimpleVC.Drawing.AbsTimeEditPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ClearBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 384);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(621, 53);
            this.panel1.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(109, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(343, 14);
            this.label1.TabIndex = 28;
            this.label1.Text = "年级固定课、特殊课务的指定上课时间不受此设置限制";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ClearBtn
            // 
            this.ClearBtn.Location = new System.Drawing.Point(28, 19);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new System.Drawing.Size(75, 21);
            this.ClearBtn.TabIndex = 2;
            this.ClearBtn.Text = "清除";
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(543, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(471, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // absTimeEditGrid1
            // 
            this.absTimeEditGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.absTimeEditGrid1.Location = new System.Drawing.Point(0, 0);
            this.absTimeEditGrid1.Name = "absTimeEditGrid1";
            this.absTimeEditGrid1.Size = new System.Drawing.Size(621, 384);
            this.absTimeEditGrid1.TabIndex = 17;
            // 
            // DblLessonStartTimeFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 437);
            this.Controls.Add(this.absTimeEditGrid1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(629, 464);
            this.Name = "DblLessonStartTimeFm";
            this.Text = "连堂课开始时间";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DblLessonStartTimeFm_FormClosing);
            this.Load += new System.EventHandler(this.DblLessonStartTimeFm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
