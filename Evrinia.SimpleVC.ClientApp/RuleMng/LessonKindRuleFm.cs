/*
 * Edits two rule sets, one for LessonKind.Normal and one for LessonKind.SelfStudy, on separate
 * tabs. Both are read from RuleValueMng on Load and written back together on Save or an OK close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 课务类型规则：正课与辅导课各一页规则，保存或确定时写入
    /// </summary>
    public class LessonKindRuleFm : Form
    {
        RuleValueEditPanel NormalEdit;
        RuleValueEditPanel SelfStudyEdit;
        protected Button SaveBtn;
        protected Button OkBtn;
        protected Button CancelBtn;

        public LessonKindRuleFm()
        {
            InitializeComponent();
            // Both panels need the same colour, schedule and solution settings before values are
            // assigned in Load.
            foreach (RuleValueEditPanel edit in new[] { NormalEdit, SelfStudyEdit })
            {
                edit.ColorCfg = VCApp.ViewStyle.ColorCfg;
                edit.ScheduleCfg = VCApp.ViewStyle.UICfg;
                edit.Solution = new VcSolution(VCApp.BizLogic.NowSolution);
            }
        }

        private void LessonKindRuleFm_Load(object sender, EventArgs e)
        {
            NormalEdit.Values = VCApp.BizLogic.RuleValueMng.GetLessonKindRule(LessonKind.Normal);
            SelfStudyEdit.Values = VCApp.BizLogic.RuleValueMng.GetLessonKindRule(LessonKind.SelfStudy);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // Both kinds are always written, whether or not each tab was changed.
            VCApp.BizLogic.RuleValueMng.SetLessonKindRule(LessonKind.Normal, NormalEdit.Values);
            VCApp.BizLogic.RuleValueMng.SetLessonKindRule(LessonKind.SelfStudy, SelfStudyEdit.Values);
            // Shows the message only for the Save button, since FormClosing passes a null sender.
            if (sender == SaveBtn)
                ExUI.ShowInfo("规则保存成功");
        }

        private void LessonKindRuleFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or any other close discards the edits.
            if (DialogResult == DialogResult.OK)
                SaveBtn_Click(null, null);
        }

        private void InitializeComponent()
        {
            TabControl tabs = new TabControl() { Dock = DockStyle.Fill };
            NormalEdit = new RuleValueEditPanel() { Dock = DockStyle.Fill };
            SelfStudyEdit = new RuleValueEditPanel() { Dock = DockStyle.Fill };
            tabs.TabPages.Add("正课");
            tabs.TabPages.Add("辅导课");
            tabs.TabPages[0].Controls.Add(NormalEdit);
            tabs.TabPages[1].Controls.Add(SelfStudyEdit);
            SaveBtn = new Button() { Text = "保存", Location = new Point(12, 18), Size = new Size(75, 23) };
            SaveBtn.Click += SaveBtn_Click;
            AnchorStyles right = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn = new Button() { Text = "确定", Location = new Point(410, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.OK };
            CancelBtn = new Button() { Text = "取消", Location = new Point(482, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.Cancel };
            Panel bottom = new Panel() { Size = new Size(560, 53), Dock = DockStyle.Bottom };
            bottom.Controls.AddRange(new Control[] { SaveBtn, OkBtn, CancelBtn });
            Name = "LessonKindRuleFm";
            Text = "课务类型规则";
            ClientSize = new Size(560, 400);
            Controls.AddRange(new Control[] { tabs, bottom });
            MinimizeBox = false;
            Load += LessonKindRuleFm_Load;
            FormClosing += LessonKindRuleFm_FormClosing;
        }
    }
}
