/*
 * Lists grades in one grid that a name query panel fills, and lets the user add, edit or delete a
 * grade or run a squad import wizard. Load creates the binding before it triggers the first query,
 * because the query handler writes into that binding; the designer turns the panel's auto query
 * off. Add and edit open GradeEditFm and listen for its add and modify events, which push the
 * returned grade straight into the binding without querying again. Edit and delete are enabled
 * only when exactly one row is selected, and SetControlEnabled rechecks this after each change.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    public partial class GradeMngFm : Form
    {
        private IGridViewBind<EnVCGrade> Bind;

        protected DataGridView MainGrid;
        protected ToolStrip MainTs;
        protected ToolStripButton AddTs;
        protected ToolStripButton EditTs;
        protected ToolStripButton DeleteTs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton WizardTs;
        private NameQueryPanel QueryUc;
        private System.ComponentModel.IContainer components = null;


        public GradeMngFm()
        {
            InitializeComponent();
        }


        private void GradeMngFm_Load(object sender, EventArgs e)
        {
            // Bind must exist before QueryUc.DoQuery below, since QueryUc_Query binds its result
            // into it.
            Bind = new GridViewBind<EnVCGrade>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            QueryUc.DoQuery();

            SetControlEnabled();
        }


        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // After rebinding, button state is recomputed because the selection may have changed
            // or become empty.
            Bind.Binding(VCApp.BizLogic.BaseDataMng.GradeMng.Query(e.Value));
            SetControlEnabled();
        }



        private void AddTs_Click(object sender, EventArgs e)
        {
            GradeEditFm fm = new GradeEditFm();
            // Both handlers are attached, so whichever outcome the dialog raises reaches the grid.
            fm.AfterAddValue += this.AfterAddValue;
            fm.AfterModityValue += this.AfterModityValue;
            fm.ShowDialog();
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            GradeEditFm fm = new GradeEditFm();
            fm.AfterAddValue += this.AfterAddValue;
            fm.AfterModityValue += this.AfterModityValue;
            // The buttons are enabled only for a single selection, so Current is the one selected
            // grade.
            fm.Value = Bind.Current;
            fm.ShowDialog();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            // The prompt warns that the grade's squads go with it; if the user declines, nothing
            // is removed.
            if (!ExUI.Confirm("试图删除: " + Bind.Current.Name + "，此年级的所有班级也将被删除，程序要求确认")) return;
            ValueText<bool> vt = VCApp.BizLogic.BaseDataMng.GradeMng.Remove(Bind.Current);
            // The row leaves the grid only after the business layer reports success; on failure
            // the grid is unchanged.
            if (vt.Value) Bind.Remove();
            else ExUI.ShowErrInfo("删除失败，信息: " + vt.Text);
            SetControlEnabled();
        }
        protected void SetControlEnabled()
        {
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.IsOnlyOneSelect;
        }
        private void AfterAddValue(object sender, EventArgs<EnVCGrade> e)
        {
            Bind.Add(e.Value);
        }
        private void AfterModityValue(object sender, EventArgs<EnVCGrade> e)
        {
            // Assigning Current replaces the selected row with the edited grade.
            Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            // The grid is queried again only when the wizard returns OK.
            if (new SquadWizardFm().ShowDialog() == DialogResult.OK) QueryUc.DoQuery();
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no current row does nothing; otherwise it reuses the Edit
            // button's click path.
            if (Bind.Current == null) return;
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

    }
}
