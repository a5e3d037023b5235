/*
 * Lets the user query courses into a grid and edit the time rules of the selected course. Edits
 * are cached per course and written through RuleValueMng when Save is clicked or the form closes
 * with OK. Selecting a row loads rules from the cache or else from the business layer, and leaving
 * the editor stores its values back into the cache. The binding and the cache are created in Load,
 * so every handler that uses them relies on Load having run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    public partial class CourseRuleFm : Form
    {
        #region 属性

        /// <summary>
        /// Cache of rules edited in this form, keyed by GetRuleListKey. Only courses that have an
        /// entry here are written on save.
        /// </summary>
        protected ListDictionary<string, IList<VcTimeValue<AbsRule>>> RulesList
        { get; set; }

        #endregion
        /// <summary>
        /// Grid binding for the queried courses; it is null until Load assigns it.
        /// </summary>
        IGridViewBind<EnVCCourse> Bind;

        public CourseRuleFm()
        {
            InitializeComponent();
            ruleEdit1.ColorCfg = VCApp.ViewStyle.ColorCfg;
            ruleEdit1.ScheduleCfg = VCApp.ViewStyle.UICfg;
            ruleEdit1.Solution = new VcSolution(VCApp.BizLogic.NowSolution);
        }

        #region Form相关事件
        private void CourseRuleFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<EnVCCourse>(RuleGroupGrid, VCApp.UserConfig, VCApp.BindToExcel);
            RulesList = new ListDictionary<string, IList<VcTimeValue<AbsRule>>>();
            QueryUc.DoQuery();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ruleEdit1_Leave(object sender, EventArgs e)
        {
            EnVCCourse entity = Bind.Current;
            if (entity == null) return;
            // Edits reach the cache only when focus leaves the editor; the editor's current Values
            // replace any earlier entry for this course.
            string rulesKey = GetRuleListKey(entity);
            if (RulesList.ContainsKey(rulesKey))
                RulesList[rulesKey] = ruleEdit1.Values;
            else
                RulesList.Add(rulesKey, ruleEdit1.Values);
        }

        private string GetRuleListKey(EnVCCourse entity)
        {
            // The key joins the runtime type name and AutoId, so an EnVCCourse with AutoId 12
            // gives "EnVCCourse 12".
            return entity.GetType().Name + " " + entity.AutoId;
        }

        private void RuleGroupGrid_SelectionChanged(object sender, EventArgs e)
        {
            EnVCCourse entity = Bind.Current;
            if (entity == null) return;
            string rulesKey = GetRuleListKey(entity);
            IList<VcTimeValue<AbsRule>> values;
            // Cached edits win, so a course that was edited and reselected shows its unsaved
            // values rather than the stored ones.
            if (RulesList.ContainsKey(rulesKey))
                values = RulesList[rulesKey];
            else
                values = VCApp.BizLogic.RuleValueMng.GetEntityRule(entity);
            ruleEdit1.Values = values;
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            string rulesKey;
            // Only courses in the currently bound data that have a cache entry are written; cached
            // edits for courses the latest query no longer shows are not saved.
            foreach (EnVCCourse item in Bind.DataSource)
            {
                rulesKey = GetRuleListKey(item);
                if (RulesList.ContainsKey(rulesKey))
                    VCApp.BizLogic.RuleValueMng.SetEntityRule(item, RulesList[rulesKey]);
            }
            // The message appears only for a real button click; the closing path passes null as
            // the sender and saves without a message.
            if (sender == SaveBtn)
                ExUI.ShowInfo("规则保存成功");
        }

        private void CourseRuleFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving on close happens only for an OK result, so closing with Cancel or the close
            // box drops the cached edits.
            if (DialogResult != DialogResult.OK) return;
            SaveBtn_Click(null, null);
        }
        #endregion

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // Rebinds the grid to the courses that match the query value; the name passed with
            // them is built from the current solution's name.
            Bind.Binding(VCApp.BizLogic.BaseDataMng.CourseMng.Query(e.Value), VCApp.BizLogic.NowSolution.Name + "_课程");
        }

    }
}
