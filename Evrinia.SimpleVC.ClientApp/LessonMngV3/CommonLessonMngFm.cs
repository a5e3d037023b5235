/*
 * Lists the current solution's special lessons in a grid filtered by the query control, and adds,
 * edits or deletes them. Load creates the grid binding and then lists once. Every filter change
 * rebuilds all rows. The edit form reports saves through events, which add a row or replace the
 * current one without relisting, while deletion relists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 特殊课务安排：辅导课、合班课、多教师、多场地、同年级课时不同等
    /// </summary>
    public partial class CommonLessonMngFm : Form
    {
        /// <summary>
        /// Null until Load runs, so handlers that can fire earlier must check it.
        /// </summary>
        IGridViewBind<ViewCommonLesson> Bind;

        public CommonLessonMngFm()
        {
            InitializeComponent();
        }

        private void CommonLessonMngFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<ViewCommonLesson>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            QueryUc.BaseDataProvider = VCApp.BizLogic.BaseDataMng.BaseDataProvider;

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            QueryUc_WhereChanged(null, null);
        }

        /// <summary>
        /// 按查询条件重新列出特殊课务
        /// </summary>
        private void QueryUc_WhereChanged(object sender, EventArgs e)
        {
            var baseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            var rows = new List<ViewCommonLesson>();
            // Filtrate applies QueryUc.WhereList to the full list of special lessons, so each call
            // starts from fresh data rather than from the rows already shown.
            foreach (EnVCSquadLesson lsn in QueryUc.Filtrate(VCApp.BizLogic.LessonMng.ListCommonLesson(), QueryUc.WhereList))
                rows.Add(new ViewCommonLesson(baseData, lsn));
            Bind.Binding(rows, VCApp.BizLogic.NowSolution.Name + "_特殊课务");
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            ShowEditFm(null);
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            // Relies on EditTs being enabled only when exactly one row is selected, so Current is
            // set.
            ShowEditFm(Bind.Current.Value);
        }

        /// <summary>
        /// 编辑窗体的“保存并新增”之后也是新增，故两个事件都要处理
        /// </summary>
        private void ShowEditFm(EnVCSquadLesson value)
        {
            var fm = new CommonLessonEditFm() { Value = value };
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
            // The selection may have changed through the added or replaced rows, so the button
            // states are refreshed after the dialog closes.
            SetControlEnabled();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            // Example: two selected rows give a prompt like "Math(Class 1, Class 2), Art(Class
            // 3)".
            string name = ExString.Combination(", ", Bind.SelectedObjects, x => x.CourseName + "(" + x.SquadNames + ")");
            if (!ExUI.Confirm("试图删除: " + name + "， 程序要求确认")) return;

            foreach (ViewCommonLesson v in Bind.SelectedObjects)
                VCApp.BizLogic.LessonMng.DeleteCommonLesson(v.Value);
            // 删除不返回结果，重新列出以显示实际留下的课务
            QueryUc_WhereChanged(null, null);
        }

        private void AfterAddValue(object sender, EventArgs<EnVCSquadLesson> e)
        {
            Bind.Add(new ViewCommonLesson(VCApp.BizLogic.BaseDataMng.BaseDataProvider, e.Value));
        }

        private void AfterModityValue(object sender, EventArgs<EnVCSquadLesson> e)
        {
            Bind.Current = new ViewCommonLesson(VCApp.BizLogic.BaseDataMng.BaseDataProvider, e.Value);
        }

        private void SetControlEnabled()
        {
            // Edit needs a single row, while delete accepts any number of rows above zero.
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Bind.Current == null) return;
            // Goes through the edit button so that double-click does exactly what the button does.
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            // 绑定前的选择变化不处理
            if (Bind != null) SetControlEnabled();
        }
    }
}
