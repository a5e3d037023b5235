/*
 * Lists rule groups of one kind, keeps rule and member edits for each group on its grid row in
 * memory, and writes them all back in one pass on save. When the form loads it binds the groups
 * whose entity type matches IsCommonLessonGroupMng, so that flag must be set before the form is
 * shown. Selecting a row loads its rules and members, either from the row's cached lists or from
 * storage. Save removes stored groups of the same kind that are no longer listed, then adds or
 * modifies each listed group and writes the lists that were cached for it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    public partial class GroupMngFmV2 : Form
    {
        /// <summary>
        /// The rule editor is given the app's colour and UI settings and a solution built from the
        /// current one before any group can be selected.
        /// </summary>
        public GroupMngFmV2()
        {
            InitializeComponent();
            ruleEdit1.ColorCfg = VCApp.ViewStyle.ColorCfg;
            ruleEdit1.ScheduleCfg = VCApp.ViewStyle.UICfg;
            ruleEdit1.Solution = new VcSolution(VCApp.BizLogic.NowSolution);
        }

        /// <summary>
        /// True keeps only groups whose EntityTypeName equals nameof(EnVCSquadLesson), and false
        /// keeps all other groups; Load and Save apply the same test, so Save only removes groups
        /// of the kind the grid shows.
        /// </summary>
        public bool IsCommonLessonGroupMng;

        private GroupMng GroupMemberMng;

        /// <summary>
        /// RuleGroupBind's DataSource is the working set that Save compares against the stored
        /// groups.
        /// </summary>
        private IGridViewBind<ViewRuleGroup> RuleGroupBind;
        private IGridViewBind<ViewEntity> RuleGroupMemberBind;

        private void RuleGroupMngFm_Load(object sender, EventArgs e)
        {
            Text = IsCommonLessonGroupMng ? "课务分组管理" : "基础数据分组管理";

            GroupMemberMng = new GroupMng();

            RuleGroupBind = new GridViewBind<ViewRuleGroup>(RuleGroupGrid, VCApp.UserConfig, VCApp.BindToExcel);
            RuleGroupMemberBind = new GridViewBind<ViewEntity>(MemberGrid, VCApp.UserConfig, VCApp.BindToExcel);

            List<ViewRuleGroup> data = new List<ViewRuleGroup>();
            foreach (var item in VCApp.BizLogic.RuleGroupMng.ListRuleGroup().Where(x => IsCommonLessonGroupMng == (x.EntityTypeName == nameof(EnVCSquadLesson))))
                data.Add(new ViewRuleGroup() { Value = item });

            RuleGroupBind.Binding(data);
            SetControlEnabled();

            // Called with nulls so the editor and member grid show the row selected after binding,
            // or are cleared if nothing is selected.
            RuleGroupGrid_SelectionChanged(null, null);

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void SetControlEnabled()
        {
            // Editing and choosing members need exactly one selected row, while removing needs at
            // least one; the rule editor is writable only when editing is allowed.
            EditTs.Enabled = RuleGroupBind.IsOnlyOneSelect;
            RemoveTs.Enabled = RuleGroupBind.HasSelected;
            ruleEdit1.ReadOnly = !EditTs.Enabled;
            ChoseMemberTs.Enabled = EditTs.Enabled;
        }

        /// <summary>
        /// Compares names against every row but the group's own row, found by AutoId; two unsaved
        /// groups both have AutoId 0, so they are not compared with each other.
        /// </summary>
        private bool RuleGroupIsExist(EnVCRuleGroup value)
        {
            foreach (var item in RuleGroupBind.DataSource)
                if (item.Value.AutoId != value.AutoId && item.Value.Name == value.Name)
                    return true;

            return false;
        }

        private void AddValue(object sender, EventArgs<EnVCRuleGroup> e)
        {
            // Stores the editor's pending values on the selected row before the new row is added.
            ruleEdit1_Leave(null, null);
            RuleGroupBind.Add(new ViewRuleGroup() { Value = e.Value });  
        }

        private void ModityValue(object sender, EventArgs<EnVCRuleGroup> e)
        {
            // 行保留，其中暂存的规则与成员随之保留
            RuleGroupBind.Current.Value = e.Value;
            // Redraws the grid so the changed group fields appear on the row.
            RuleGroupBind.Refresh();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            // Both dialog types get the same three callbacks; the flag only chooses which dialog
            // opens.
            if (IsCommonLessonGroupMng)
            {
                new GroupEditFm_CommonLesson()
                {
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }
            else
            {
                new GroupEditFm_BaseData()
                {
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }

            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            if (IsCommonLessonGroupMng)
            {
                new GroupEditFm_CommonLesson()
                {
                    Value = RuleGroupBind.Current.Value,
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }
            else
            {
                new GroupEditFm_BaseData()
                {
                    Value = RuleGroupBind.Current.Value,
                    AddValue = AddValue,
                    ModityValue = ModityValue,
                    RuleGroupIsExist = RuleGroupIsExist
                }.ShowDialog();
            }
        }

        private void RemoveTs_Click(object sender, EventArgs e)
        {
            // Removes rows from the bound list only; the stored group is deleted later, when Save
            // finds its AutoId missing from the list.
            RuleGroupBind.Remove();
        }

        private void RuleGroupGrid_DoubleClick(object sender, EventArgs e)
        {
            EditTs.ControlClick();
        }

        private void MemberGrid_DoubleClick(object sender, EventArgs e)
        {
            ChoseMemberTs.ControlClick();
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            Save();

            // Only a click coming from SaveBtn shows the confirmation message.
            if (sender == SaveBtn)
                ExUI.ShowInfo("规则保存成功");
        }

        private void RuleGroupMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing in any way other than OK discards unsaved edits; closing with OK saves
            // first.
            if (DialogResult != DialogResult.OK)
                return;

            Save();
        }

        private void ruleEdit1_Leave(object sender, EventArgs e)
        {
            ViewRuleGroup drg = RuleGroupBind.CurrentSelect;
            if (drg == null)
                return;

            // Caching the values here is what lets Save write them; Save skips rules for rows
            // whose RulesList is still null.
            drg.RulesList = ruleEdit1.Values;
        }

        private void ChoseMemberTs_Click(object sender, EventArgs e)
        {
            ViewRuleGroup drg = RuleGroupBind.Current;
            if (drg == null)
                return;

            // The current members are passed in as the starting list; a null result leaves both
            // the grid and the row's MemberList unchanged.
            IList<ViewEntity> retList = GroupMemberMng.SelectViewMembers(drg.Value, RuleGroupMemberBind.DataSource);

            if (retList == null)
                return;

            RuleGroupMemberBind.Binding(retList);
            drg.MemberList = retList;
        }

        private void RuleGroupGrid_SelectionChanged(object sender, EventArgs e)
        {
            ViewRuleGroup drg = RuleGroupBind.CurrentSelect;
            if (drg == null)
            {
                ruleEdit1.Values = null;
                RuleGroupMemberBind.Binding(new List<ViewEntity>());
            }
            else
            {
                // A new group (AutoId 0) or a row with cached rules uses RulesList, which is null
                // for a new group whose rules were never edited; otherwise the rules are read from
                // storage, as for group 5 when it is first selected, and they are cached on the
                // row only when the editor is left.
                ruleEdit1.Values = (drg.Value.AutoId == 0 || drg.RulesList != null) ? drg.RulesList : VCApp.BizLogic.RuleValueMng.GetEntityRule(drg.Value);
                // Members follow the same pattern: the cached list if one exists, otherwise the
                // stored members.
                RuleGroupMemberBind.Binding((drg.MemberList == null) ? GroupMemberMng.GetViewMembers(drg.Value) : drg.MemberList);
            }  
            SetControlEnabled();
        }

        private void Save()
        {
            IList<EnVCRuleGroup> oldGroupList = VCApp.BizLogic.RuleGroupMng.ListRuleGroup();

            foreach (var oldGroup in oldGroupList)
            {
                // Groups of the other kind are never shown here, so they must not be treated as
                // removed.
                if (IsCommonLessonGroupMng != (oldGroup.EntityTypeName == nameof(EnVCSquadLesson)))
                    continue;

                if (!RuleGroupBind.DataSource.Any(x => x.Value.AutoId == oldGroup.AutoId))
                    VCApp.BizLogic.RuleGroupMng.RemoveGroup(oldGroup);
            }

            foreach (var item in RuleGroupBind.DataSource)
            {
                EnVCRuleGroup rg = item.Value;

                if (rg.AutoId == 0)
                {
                    // The new id is copied back so the member rows below reference it, and a later
                    // Save modifies this group instead of adding it again. If the add returns no
                    // value, its reason is shown and rules and members for this group are skipped.
                    var added = VCApp.BizLogic.RuleGroupMng.AddGroup(rg.Clone());
                    if (added.Value == null)
                    {
                        ExUI.ShowErrInfo(added.Text);
                        continue;
                    }

                    rg.AutoId = added.Value.AutoId;
                }
                else
                    VCApp.BizLogic.RuleGroupMng.ModifyGroup(rg.Clone());

                // A null list means the rules were never edited in this form, so the stored rules
                // are left untouched.
                if (item.RulesList != null)
                    VCApp.BizLogic.RuleValueMng.SetEntityRule(rg, item.RulesList);
                
                if (item.MemberList != null)
                {
                    List<EnVCRuleGroupMember> memberList = new List<EnVCRuleGroupMember>();

                    // Every member row points at rg.AutoId, which was copied back above for new
                    // groups, and at the current solution.
                    foreach (ViewEntity entity in item.MemberList)
                        memberList.Add(new EnVCRuleGroupMember()
                        {
                            RuleGroupId = rg.AutoId,
                            SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                            MemberTypeName = rg.EntityTypeName,
                            MemberId = entity.Value.AutoId
                        });

                    VCApp.BizLogic.RuleGroupMng.SetMembers(rg, memberList);
                }
            }

            // Updates the toolbar and editor state from the current selection after saving.
            SetControlEnabled();
        }
    }
}
