/*
 * A dialog that loads the rules of one solution entity into a rule editing panel, lets the user
 * change them, and writes them back only when it closes with OK. The constructor gives the panel
 * the app's color and schedule settings and a solution object built from the current solution.
 * Entity must be set before the form is shown, because Load reads the rules for it. On an OK close
 * the edited values are stored and then the client module is synchronized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    public class EntityRuleFm : Form
    {
        private Panel panel1;
        protected Button CancelBtn;
        protected Button OkBtn;
        private RuleValueEditPanel ruleEdit1;
        private IContainer components = null;

        public EntityRuleFm()
        {
            InitializeComponent();
            ruleEdit1.ColorCfg = VCApp.ViewStyle.ColorCfg;
            ruleEdit1.ScheduleCfg = VCApp.ViewStyle.UICfg;
            // The panel gets a VcSolution wrapping the solution that is current when the form is
            // constructed, not when it is loaded.
            ruleEdit1.Solution = new VcSolution(VCApp.BizLogic.NowSolution);
        }

        ISlnEntity entity;
        public ISlnEntity Entity
        {
            get { return entity; }
            set { entity = value; }
        }


        private void EntityRuleEditFm_Load(object sender, EventArgs e)
        {
            //读入实体规则
            ruleEdit1.Values = VCApp.BizLogic.RuleValueMng.GetEntityRule(Entity);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void EntityRuleEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DialogResult is OK only when OkBtn closed the form, through its DialogResult
            // property; Cancel or any other close discards the edits.
            if (DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                //保存UI修改结果
                VCApp.BizLogic.RuleValueMng.SetEntityRule(Entity,ruleEdit1.Values);
                VCApp.BizLogic.SynchronizationClientModule();
            }
        }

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
            this.panel1 = new Panel();
            this.CancelBtn = new Button();
            this.OkBtn = new Button();
            this.ruleEdit1 = new RuleValueEditPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 199);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(312, 53);
            this.panel1.TabIndex = 17;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new Point(234, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(66, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new Point(162, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new Size(66, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // ruleEdit1
            // 
            this.ruleEdit1.Dock = DockStyle.Fill;
            this.ruleEdit1.Location = new Point(0, 0);
            this.ruleEdit1.Name = "ruleEdit1";
            this.ruleEdit1.ReadOnly = false;
            this.ruleEdit1.Size = new Size(312, 199);
            this.ruleEdit1.TabIndex = 18;
            // 
            // EntityRuleFm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(312, 252);
            this.Controls.Add(this.ruleEdit1);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(320, 279);
            this.Name = "EntityRuleFm";
            this.Text = "规则查看与编辑";
            this.FormClosing += new FormClosingEventHandler(this.EntityRuleEditFm_FormClosing);
            this.Load += new EventHandler(this.EntityRuleEditFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
