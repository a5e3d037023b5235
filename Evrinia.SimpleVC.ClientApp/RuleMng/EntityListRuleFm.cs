/*
 * Edits the time-based rule values of a list of entities, one at a time, in an abstract form whose
 * subclasses supply the rows and the entity behind each row. When the grid selection changes, the
 * shown entity's values are cached under its type name and AutoId. The next entity's values then
 * load from that cache or, failing that, from RuleValueMng.GetEntityRule. Nothing is written until
 * Save or an OK close, which passes every cached entry to SetEntityRule and empties the cache.
 * Cancel drops all pending edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 实体列表规则编辑（同CourseRuleFm）：左为实体表，右为所选实体的规则；
    /// 改动暂存，保存或确定时逐个SetEntityRule
    /// </summary>
    public abstract class EntityListRuleFm<T> : Form
    {
        protected Panel TopPanel;
        protected DataGridView MainGrid;
        protected RuleValueEditPanel ruleEdit1;
        protected Button SaveBtn;
        protected Button OkBtn;
        protected Button CancelBtn;
        /// <summary>
        /// Created only in the Load handler; until then it is null, and selection events are
        /// ignored.
        /// </summary>
        protected IGridViewBind<T> Bind;

        /// <summary>
        /// 已显示过的实体及其规则，键为类型名与AutoId
        /// </summary>
        readonly Dictionary<string, KeyValuePair<ISlnEntity, IList<VcTimeValue<AbsRule>>>> RulesList =
            new Dictionary<string, KeyValuePair<ISlnEntity, IList<VcTimeValue<AbsRule>>>>();
        /// <summary>
        /// The entity whose values ruleEdit1 currently holds. KeepShown stores the panel's values
        /// under this entity, so it must change only after KeepShown has run.
        /// </summary>
        ISlnEntity Shown;

        protected EntityListRuleFm()
        {
            InitializeComponent();
            ruleEdit1.ColorCfg = VCApp.ViewStyle.ColorCfg;
            ruleEdit1.ScheduleCfg = VCApp.ViewStyle.UICfg;
            ruleEdit1.Solution = new VcSolution(VCApp.BizLogic.NowSolution);
        }

        /// <summary>
        /// 表中列出的行
        /// </summary>
        protected abstract IList<T> ListRows();

        /// <summary>
        /// 行所对应的实体（规则按其类型名与AutoId存取）
        /// </summary>
        protected abstract ISlnEntity GetEntity(T row);

        /// <summary>
        /// 重新列出各行，已改的规则仍保留
        /// </summary>
        protected void ReBind()
        {
            // Stores pending edits and clears Shown before rebinding, so the old panel values are
            // not later filed under whatever row the new list selects.
            KeepShown();
            Shown = null;
            Bind.Binding(ListRows(), VCApp.BizLogic.NowSolution.Name + "_" + Text);
            // Called directly so the panel matches the new current row even if binding raises no
            // SelectionChanged.
            MainGrid_SelectionChanged(null, null);
        }

        static string GetRuleListKey(ISlnEntity entity)
        {
            // The type name separates entities of different types that share an AutoId. For
            // example, an EnVCCourse with AutoId 7 gives "EnVCCourse 7".
            return entity.GetType().Name + " " + entity.AutoId;
        }

        void KeepShown()
        {
            if (Shown != null)
                RulesList[GetRuleListKey(Shown)] = new KeyValuePair<ISlnEntity, IList<VcTimeValue<AbsRule>>>(Shown, ruleEdit1.Values);
        }

        void EntityListRuleFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<T>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            ReBind();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (Bind == null) return;
            KeepShown();
            T row = Bind.Current;
            Shown = row == null ? null : GetEntity(row);
            KeyValuePair<ISlnEntity, IList<VcTimeValue<AbsRule>>> kept;
            if (Shown == null)
                ruleEdit1.Values = null;
            else if (RulesList.TryGetValue(GetRuleListKey(Shown), out kept))
                ruleEdit1.Values = kept.Value;
            else
                ruleEdit1.Values = VCApp.BizLogic.RuleValueMng.GetEntityRule(Shown);
            // With no current row, the panel is emptied and made read-only.
            ruleEdit1.ReadOnly = Shown == null;
        }

        void SaveBtn_Click(object sender, EventArgs e)
        {
            // Adds the entity still on screen, whose edits would otherwise be missed if the user
            // never switched rows.
            KeepShown();
            foreach (var item in RulesList.Values)
                VCApp.BizLogic.RuleValueMng.SetEntityRule(item.Key, item.Value);
            // Prevents a second Save from resending the same entries. Shown stays set, so its
            // values are cached again at the next KeepShown.
            RulesList.Clear();
            // FormClosing calls this with a null sender, so an OK close saves without the message.
            if (sender == SaveBtn)
                ExUI.ShowInfo("规则保存成功");
        }

        void EntityListRuleFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 只有确定关闭时保存
            if (DialogResult == DialogResult.OK)
                SaveBtn_Click(null, null);
        }

        void InitializeComponent()
        {
            TopPanel = new Panel() { Dock = DockStyle.Top, Height = 30, Visible = false };
            MainGrid = new DataGridView()
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
                MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "MainGrid"
            };
            MainGrid.SelectionChanged += MainGrid_SelectionChanged;
            ruleEdit1 = new RuleValueEditPanel() { Dock = DockStyle.Fill, BorderStyle = BorderStyle.Fixed3D };
            SplitContainer split = new SplitContainer() { Size = new Size(696, 357), SplitterDistance = 260, Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(MainGrid);
            split.Panel2.Controls.Add(ruleEdit1);
            SaveBtn = new Button() { Text = "保存", Location = new Point(12, 18), Size = new Size(75, 23) };
            SaveBtn.Click += SaveBtn_Click;
            AnchorStyles right = AnchorStyles.Top | AnchorStyles.Right;
            OkBtn = new Button() { Text = "确定", Location = new Point(546, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.OK };
            CancelBtn = new Button() { Text = "取消", Location = new Point(618, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.Cancel };
            Panel bottom = new Panel() { Size = new Size(696, 53), Dock = DockStyle.Bottom };
            bottom.Controls.AddRange(new Control[] { SaveBtn, OkBtn, CancelBtn });
            Name = GetType().Name;
            ClientSize = new Size(696, 440);
            Controls.AddRange(new Control[] { split, TopPanel, bottom });
            MinimizeBox = false;
            MinimumSize = new Size(600, 400);
            Load += EntityListRuleFm_Load;
            FormClosing += EntityListRuleFm_FormClosing;
        }
    }
}
