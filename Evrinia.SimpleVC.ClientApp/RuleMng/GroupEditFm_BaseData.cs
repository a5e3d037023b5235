/*
 * Edits one rule group: its member type, name and sequence. A null Value means a new group, which
 * is passed out through AddValue; otherwise the edited group goes out through ModityValue.
 * RuleGroupIsExist is checked first, and a true result blocks the save. "Save and add" saves, then
 * resets the dialog for another new group. An OK close saves again only if the fields changed
 * since that last save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 基础数据规则组编辑（同GroupEditFm_CommonLesson），另选成员类型；已有的组不能改类型
    /// </summary>
    public class GroupEditFm_BaseData : Form
    {
        public GroupEditFm_BaseData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 新组(Value为null)保存时调AddValue，否则调ModityValue
        /// </summary>
        public EventHandler<EventArgs<EnVCRuleGroup>> AddValue;
        public EventHandler<EventArgs<EnVCRuleGroup>> ModityValue;

        /// <summary>
        /// 成员类型：显示文本与实体类型名
        /// </summary>
        static readonly string[][] MemberTypes =
        {
            new[] { "班级", typeof(EnVCSquad).Name }, new[] { "教师", typeof(EnVCTeacher).Name },
            new[] { "课程", typeof(EnVCCourse).Name }, new[] { "教室", typeof(EnVCClassroom).Name }
        };

        /// <summary>
        /// The group most recently saved by "save and add", used by FormClosing to skip a repeated
        /// save.
        /// </summary>
        private EnVCRuleGroup lastValue;

        /// <summary>
        /// 规则组，null为新增
        /// </summary>
        public EnVCRuleGroup Value { get; set; }

        public dlgRuleGroupIsExist RuleGroupIsExist { get; set; }

        private void GroupEditFm_BaseData_Load(object sender, EventArgs e)
        {
            SetValue(Value);
            SetControlEnabled();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void SetValue(EnVCRuleGroup value)
        {
            NameTb.Text = value == null ? "" : value.Name;
            SequenceTb.Text = value == null ? "" : value.Sequence;
            // Returns -1 for a new group or for a type name not in MemberTypes.
            int i = value == null ? -1 : Array.FindIndex(MemberTypes, x => x[1] == value.EntityTypeName);
            // For a new dialog, -1 and -1 give index 0 (班级). After "save and add", the user's
            // current choice is kept, e.g. 1 stays 1. An existing 课程 group gives 2.
            TypeCb.SelectedIndex = Math.Max(i, Math.Max(TypeCb.SelectedIndex, 0));
            // The member type can be chosen only for a new group.
            TypeCb.Enabled = value == null;
        }

        private EnVCRuleGroup GetValue()
        {
            return new EnVCRuleGroup
            {
                AutoId = Value == null ? 0 : Value.AutoId,
                SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                Name = NameTb.Text.Trim(),
                Sequence = SequenceTb.Text,
                EntityTypeName = MemberTypes[TypeCb.SelectedIndex][1]
            };
        }

        private void SaveAndAddBtn_Click(object sender, EventArgs e)
        {
            lastValue = Save();
            if (lastValue == null)
                return;
            // 之后的保存为新增；名称保留并选中，便于输入相近的名称
            Value = null;
            string name = NameTb.Text;
            // Clearing NameTb disables the buttons through TextChanged, and restoring the name
            // re-enables them.
            SetValue(null);
            NameTb.Text = name;
            NameTb.SelectAll();
            NameTb.Focus();
        }

        private EnVCRuleGroup Save()
        {
            EnVCRuleGroup value = GetValue();
            // On a duplicate, null is returned, so callers neither reset the dialog nor let it
            // close.
            if (RuleGroupIsExist(value))
            {
                ExUI.ShowErrInfo("名称重复，请重新输入");
                NameTb.SelectAll();
                NameTb.Focus();
                return null;
            }
            if (Value == null)
                AddValue(null, new EventArgs<EnVCRuleGroup>(value));
            else
                ModityValue(null, new EventArgs<EnVCRuleGroup>(value));
            return value;
        }

        private void SetControlEnabled()
        {
            // A name of only spaces counts as empty.
            OkBtn.Enabled = !string.IsNullOrEmpty(NameTb.Text.Trim());
            SaveAndAddBtn.Enabled = OkBtn.Enabled;
        }

        private void GroupEditFm_BaseData_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            // 刚"保存并新增"且未再改动时不重复保存
            if (lastValue != null)
            {
                EnVCRuleGroup value = GetValue();
                // Compares with the group just saved. If the user pressed "save and add" and then
                // OK without changes, the same group is not added twice.
                if (value.EntityTypeName == lastValue.EntityTypeName && value.Sequence == lastValue.Sequence && value.Name == lastValue.Name)
                    return;
            }
            // Keeps the dialog open when the name is a duplicate.
            e.Cancel = Save() == null;
        }

        private TextBox NameTb;
        private TextBox SequenceTb;
        private ComboBox TypeCb;
        protected Button SaveAndAddBtn;
        protected Button OkBtn;
        protected Button CancelBtn;

        private void InitializeComponent()
        {
            NameTb = new TextBox() { Location = new Point(86, 53), Size = new Size(209, 21) };
            NameTb.TextChanged += (s, e) => SetControlEnabled();
            SequenceTb = new TextBox() { Location = new Point(86, 89), Size = new Size(209, 21) };
            TypeCb = new ComboBox() { Location = new Point(86, 17), Size = new Size(209, 20), DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (string[] t in MemberTypes)
                TypeCb.Items.Add(t[0]);
            SaveAndAddBtn = new Button() { Text = "保存并新增", Location = new Point(12, 18), Size = new Size(75, 23) };
            SaveAndAddBtn.Click += SaveAndAddBtn_Click;
            AnchorStyles right = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn = new Button() { Text = "确定", Location = new Point(186, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.OK };
            CancelBtn = new Button() { Text = "取消", Location = new Point(258, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.Cancel };
            Panel panel1 = new Panel() { Size = new Size(336, 53), Dock = DockStyle.Bottom };
            panel1.Controls.AddRange(new Control[] { SaveAndAddBtn, OkBtn, CancelBtn });
            Controls.AddRange(new Control[] { panel1, TypeCb, NameTb, SequenceTb,
                new Label() { Text = "成员类型：", Location = new Point(21, 20), AutoSize = true },
                new Label() { Text = "名称：", Location = new Point(21, 56), AutoSize = true },
                new Label() { Text = "次序：", Location = new Point(21, 92), AutoSize = true } });
            ClientSize = new Size(336, 197);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GroupEditFm_BaseData";
            Text = "基础数据规则组编辑";
            FormClosing += GroupEditFm_BaseData_FormClosing;
            Load += GroupEditFm_BaseData_Load;
        }
    }
}
