/*
 * Maintains the classroom list in a read-only grid. The name query panel supplies the filter text,
 * and the grid binding shows the results and tracks the selection. Add and edit open
 * ClassroomEditFm, whose events write the saved classroom back into the binding. Delete, wizard
 * import, Excel import and export call the business layer or BaseDataComm and report the returned
 * result. After each change the Edit and Delete buttons are re-enabled from the selection.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.K12EM.UICommon;

#endregion

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 教室维护
    /// </summary>
    public partial class ClassroomMngFm : Form
    {
        /// <summary>
        /// This is created in Load, and every handler below reads the rows and selection through
        /// it, so no handler may run before Load.
        /// </summary>
        private IGridViewBind<EnVCClassroom> Bind;

        public ClassroomMngFm()
        {
            InitializeComponent();
        }

        private void ClassroomMngFm_Load(object sender, EventArgs e)
        {
            // The binding must exist before DoQuery below, because the Query handler calls
            // Bind.Binding.
            Bind = new GridViewBind<EnVCClassroom>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);

            // The designer sets IsAutoDoQuery to false, so the first load of rows is started here.
            QueryUc.DoQuery();
            SetControlEnabled();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // The binding name, the solution name plus a fixed suffix, is later handed to the
            // export as DataSourceName.
            Bind.Binding(VCApp.BizLogic.BaseDataMng.ClassroomMng.Query(e.Value), VCApp.BizLogic.NowSolution.Name + "_教室");
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            // No Value is given, so the editor starts empty, and a saved classroom returns through
            // AfterAddValue.
            using (var fm = new ClassroomEditFm())
            {
                fm.AfterAddValue += AfterAddValue;
                fm.AfterModityValue += AfterModityValue;
                fm.ShowDialog();
            }
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            using (var fm = new ClassroomEditFm())
            {
                // The editor gets the current row, and AfterModityValue writes the edited object
                // back over that row.
                fm.Value = Bind.Current;
                fm.AfterAddValue += AfterAddValue;
                fm.AfterModityValue += AfterModityValue;
                fm.ShowDialog();
            }
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            string someName = BaseDataComm.GetBaseDataNameList(Bind.SelectedObjects);
            if (!TorsaRen.Extend.ExUI.Confirm("试图删除: " + someName + "， 程序要求确认"))
                return;
            // Items are removed one at a time. A failure shows its message and the loop moves on,
            // so only the rows the server accepted leave the grid.
            foreach (var item in Bind.SelectedObjects)
            {
                var ret = VCApp.BizLogic.BaseDataMng.ClassroomMng.Remove(item);
                if (ret.Value)
                    Bind.Remove(item);
                else
                    ExUI.ShowErrInfo("删除失败，信息: " + ret.Text);
            }
            SetControlEnabled();
        }

        protected void SetControlEnabled()
        {
            // Edit needs exactly one selected row, while Delete works on any non-empty selection.
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void AfterAddValue(object sender, EventArgs<EnVCClassroom> e)
        {
            Bind.Add(e.Value);
        }

        private void AfterModityValue(object sender, EventArgs<EnVCClassroom> e)
        {
            Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            var dlg = new ClassroomWizardFm();
            // The list is queried again only when the wizard closes with OK.
            if (dlg.ShowDialog() == DialogResult.OK) QueryUc.DoQuery();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            var ret = BaseDataComm.ImportClassroom();
            // A null result ends the handler with no message. Otherwise Value chooses the success
            // or error message, and only success re-queries.
            if (ret == null) return;
            if (ret.Value)
            {
                ExUI.ShowInfo("导入数据成功，信息：" + ret.Text);
                QueryUc.DoQuery();
            }
            else
                ExUI.ShowErrInfo("导入数据失败，信息：" + ret.Text);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            var ret = BaseDataComm.ExportClassroom(Bind.DataSource, Bind.DataSourceName);
            if (ret == null) return;
            if (ret.Value)
                ExUI.ShowInfo("导出数据成功，信息：" + ret.Text);
            else
                ExUI.ShowErrInfo("导出数据失败，信息：" + ret.Text);
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no current row does nothing; otherwise it goes through the Edit
            // button's click.
            if (Bind.Current == null) return;
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }
    }
}
