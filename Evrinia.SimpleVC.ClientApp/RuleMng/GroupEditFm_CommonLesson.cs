/*
 * Edits the name and sequence of a rule group whose EntityTypeName is that of EnVCSquadLesson.
 * Load fills the boxes from Value. Save builds a fresh entity from the boxes, rejects it when
 * RuleGroupIsExist returns true, and otherwise passes it to AddValue or ModityValue. "Save and
 * add" saves, clears Value so the next save adds, and leaves the name selected. Closing with OK
 * saves again unless the boxes still match the group that "save and add" last saved.
 */
using TorsaRen.Extend.ControlEx;
using System;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 规则组编辑
    /// </summary>
    public partial class GroupEditFm_CommonLesson : Form
    {
        public GroupEditFm_CommonLesson()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Save calls AddValue for a new group (Value null) and ModityValue otherwise, without a null
        /// check. Both, and RuleGroupIsExist, must be set before the form can save.
        /// </summary>
        public EventHandler<EventArgs<EnVCRuleGroup>> AddValue;
        public EventHandler<EventArgs<EnVCRuleGroup>> ModityValue;

        /// <summary>
        /// Group last saved by SaveAndAddBtn, compared in FormClosing to avoid saving the same
        /// fields twice.
        /// </summary>
        private EnVCRuleGroup lastValue;
        private EnVCRuleGroup value;
        private dlgRuleGroupIsExist ruleGroupIsExist;

        /// <summary>
        /// 选项组
        /// </summary>
        public EnVCRuleGroup Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public dlgRuleGroupIsExist RuleGroupIsExist
        {
            get { return ruleGroupIsExist; }
            set { this.ruleGroupIsExist = value; }
        }

        #region 相关事件处理

        private void CommonLessonGroupEditFm_Load(object sender, EventArgs e)
        {
            this.SetValue(Value);
            SetControlEnabled();

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        /// <summary>
        /// 设置选项组
        /// </summary>
        /// <param name="value"></param>
        private void SetValue(EnVCRuleGroup value)
        {

            if (value == null)
            {
                this.NameTb.Text = "";
                this.SequenceTb.Text = "";
            }
            else
            {

                this.NameTb.Text = value.Name;
                this.SequenceTb.Text = value.Sequence;
            }
        }

        /// <summary>
        /// 获取选项组
        /// </summary>
        private EnVCRuleGroup GetValue()
        {
            // AutoId 0 marks a new group. Only the name is trimmed; the sequence is kept as typed.
            return new EnVCRuleGroup
            {
                AutoId = this.Value == null ? 0 : this.Value.AutoId,
                SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                Name = this.NameTb.Text.Trim(),
                Sequence = this.SequenceTb.Text,
                EntityTypeName = typeof(EnVCSquadLesson).Name
            };
        }

        private void SaveAndAddBtn_Click(object sender, EventArgs e)
        {
            lastValue = this.Save();
            if (lastValue == null)
                return;
            // Value is reset so the next Save goes to AddValue instead of modifying the group just
            // added.
            Value = null;
            // SetValue(null) clears both boxes, so the name is kept and put back while the
            // sequence stays empty.
            string name = this.NameTb.Text;
            this.SetValue(null);
            this.NameTb.Text = name;
            this.NameTb.SelectAll();
            this.NameTb.Focus();
        }

        private EnVCRuleGroup Save()
        {
            EnVCRuleGroup value = GetValue();
            // On a duplicate the method returns null, leaving the boxes as they are so the user
            // can correct the name.
            if (RuleGroupIsExist(value))
            {
                ExUI.ShowErrInfo("名称重复，请重新输入");
                this.NameTb.SelectAll();
                this.NameTb.Focus();
                return null;
            }
            if (this.Value == null)
                AddValue(null, new EventArgs<EnVCRuleGroup>(value));
            else
                ModityValue(null, new EventArgs<EnVCRuleGroup>(value));
            return value;
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            // Both buttons are enabled only when the trimmed name is non-empty, so "  " disables
            // them.
            this.OkBtn.Enabled = !string.IsNullOrEmpty(this.NameTb.Text.Trim());
            this.SaveAndAddBtn.Enabled = this.OkBtn.Enabled;
        }

        private void CommonLessonGroupEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any result other than OK closes without saving.
            if (DialogResult != System.Windows.Forms.DialogResult.OK) return;
            if (lastValue != null)
            {
                EnVCRuleGroup value = GetValue();
                // The second save is skipped only when type, sequence and name all equal the last
                // saved group.
                if (value.EntityTypeName == lastValue.EntityTypeName &&
                    value.Sequence == lastValue.Sequence &&
                    value.Name == lastValue.Name)
                    return;
            }
            // A rejected name cancels closing, keeping the form open.
            e.Cancel = Save() == null;
        }

        #endregion
    }
}
