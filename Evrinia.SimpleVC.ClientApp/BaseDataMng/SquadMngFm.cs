/*
 * Maintains the class (班级) list. On load it binds the grid to EnVCSquad records, then runs a query
 * that loads the grades and squads, fills each squad's grade name and binds the result. Add and
 * edit open SquadEditFm, whose AfterAddValue and AfterModityValue events push the saved record
 * back into the binding. Delete patches the binding; wizard and import rerun the query. GradeDict
 * is filled by each query and also read by the edit callbacks.
 */
using System;
using System.Windows.Forms;

using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using System.Collections.Generic;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;
using TorsaRen;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 班级维护
    /// </summary>
    public partial class SquadMngFm : Form
    {
        public SquadMngFm()
        {
            InitializeComponent();
        }

        private void SquadMngFm_Load(object sender, EventArgs e)
        {
            // Bind must exist before the DoQuery call below, because the query handler binds into
            // it and SetControlEnabled reads its selection.
            Bind = new GridViewBind<EnVCSquad>(MainGrid,
                VCApp.UserConfig,
                VCApp.BindToExcel);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            // The query panel is set not to query on its own, so this call is what fills the grid
            // when the form opens.
            QueryUc.DoQuery();
            SetControlEnabled();
        }

        /// <summary>
        /// Grades looked up by AutoId, rebuilt on every query; the add and edit callbacks read it
        /// too, so they rely on a query having run first.
        /// </summary>
        private IDictionary<long, EnVCGrade> GradeDict { get; set; }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            IList<EnVCGrade> grades = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade();
            GradeDict = grades.ToDictionary(x => x.AutoId);
            IList<EnVCSquad> list = VCApp.BizLogic.BaseDataMng.SquadMng.Query(e.Value);
            foreach (EnVCSquad item in list)
            {
                // A GradeId of zero or less leaves GradeName unchanged; a positive id must be
                // among the listed grades, or the dictionary lookup throws.
                if (item.GradeId > 0)
                    item.GradeName = GradeDict[item.GradeId].Name;
            }
            // The name passed here becomes Bind.DataSourceName, which export later reuses, e.g.
            // the solution name followed by "_班级".
            Bind.Binding(list, VCApp.BizLogic.NowSolution.Name + "_班级");
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            var fm = new SquadEditFm();
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            var fm = new SquadEditFm();
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            // Editing starts from the current row, and AfterModityValue later assigns the saved
            // result back to Bind.Current.
            fm.Value = Bind.Current;
            fm.ShowDialog();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            string info = BaseDataComm.GetBaseDataNameList<EnVCSquad>(Bind.SelectedObjects);
            var ret = ExUI.Confirm("试图删除: " + info + "， 程序要求确认");
            if (!ret) return;
            // Each selected squad is removed on its own. A success drops it from the grid; a
            // failure shows an error and the loop goes on.
            foreach (EnVCSquad item in Bind.SelectedObjects)
            {
                var vt = VCApp.BizLogic.BaseDataMng.SquadMng.Remove(item);
                if (vt.Value) Bind.Remove(item);
                else ExUI.ShowErrInfo("删除失败，信息: " + vt.Text);
            }
            SetControlEnabled();
        }


        protected void SetControlEnabled()
        {
            // Edit needs exactly one selected row; Delete needs at least one.
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void AfterAddValue(object sender, EventArgs<EnVCSquad> e)
        {
            EnVCSquad value = e.Value;
            if (value != null && value.GradeId > 0)
                value.GradeName = GradeDict[value.GradeId].Name;
            Bind.Add(value);
        }

        private void AfterModityValue(object sender, EventArgs<EnVCSquad> e)
        {
            EnVCSquad value = e.Value;
            if (value != null && value.GradeId > 0)
                value.GradeName = GradeDict[value.GradeId].Name;
            Bind.Current = value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            var fm = new SquadWizardFm();
            if (fm.ShowDialog() != DialogResult.OK) return;
            QueryUc.DoQuery();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            ValueText<bool> ret = BaseDataComm.ImportSquad();
            // A null result ends with no message; a successful import reruns the query so the grid
            // shows the new rows.
            if (ret == null) return;
            if (ret.Value)
            {
                ExUI.ShowInfo("导入数据成功，信息：" + ret.Text);
                QueryUc.DoQuery();
            }
            else ExUI.ShowErrInfo("导入数据失败，信息：" + ret.Text);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            ValueText<bool> ret = BaseDataComm.ExportSquad(Bind.DataSource, Bind.DataSourceName);
            if (ret == null) return;
            if (ret.Value) ExUI.ShowInfo("导出数据成功，信息：" + ret.Text);
            else ExUI.ShowErrInfo("导出数据失败，信息：" + ret.Text);
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Without a current row a double-click does nothing; otherwise it acts like clicking
            // Edit.
            if (Bind.Current == null) return;
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

    }
}
