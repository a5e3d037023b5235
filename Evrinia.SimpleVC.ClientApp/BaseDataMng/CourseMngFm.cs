/*
 * Course list window: a grid driven by Bind shows the courses of the current solution, filled
 * whenever the query panel raises Query. Add and edit open CourseEditFm and patch the grid in
 * place through its add and modify events, while delete, wizard and Excel import go through the
 * course manager and re-query where the list changes in bulk. The edit and delete buttons follow
 * the grid selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientBizLogic;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.Model;
using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.Model;
namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 课程管卫FORM
    /// </summary>
    public partial class CourseMngFm : Form
    {
        /// <summary>
        /// Binding功能
        /// </summary>
        IGridViewBind<EnVCCourse> Bind;

        /// <summary>
        /// 构造
        /// </summary>
        public CourseMngFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 载入，设置相关事件
        /// </summary>
        private void CourseMngFm_Load(object sender, EventArgs e)
        {
            // Bind has to exist before DoQuery below, because the query handler binds through it.
            Bind = new GridViewBind<EnVCCourse>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            QueryUc.DoQuery();
            SetControlEnabled();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // The binding name, solution name plus a suffix, becomes DataSourceName, which
            // ExportTs passes on to the export.
            Bind.Binding(VCApp.BizLogic.BaseDataMng.CourseMng.Query(e.Value), VCApp.BizLogic.NowSolution.Name + "_课程");
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            CourseEditFm fm = new CourseEditFm();
            // Both events are handled even when adding, because each save-and-add in the dialog
            // adds a course and raises AfterAddValue again.
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            CourseEditFm fm = new CourseEditFm();
            fm.Value = Bind.Current;
            // After a save-and-add the dialog sets its Value to null, so an edit session may also
            // add new courses; hence both handlers.
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            // The names of every selected course go into a single confirmation prompt.
            string name = BaseDataComm.GetBaseDataNameList(Bind.SelectedObjects);
            if (!ExUI.Confirm("试图删除: " + name + "， 程序要求确认")) return;

            ValueText<bool> vt;
            // Each course is removed on its own: one that the manager refuses shows an error and
            // stays in the grid, and the loop carries on with the rest.
            foreach (EnVCCourse v in Bind.SelectedObjects)
            {
                vt = VCApp.BizLogic.BaseDataMng.CourseMng.Remove(v);
                if (vt.Value)
                {
                    Bind.Remove(v);
                }
                else
                {
                    ExUI.ShowErrInfo("删除失败，信息: " + vt.Text);
                }
            }
            SetControlEnabled();
        }

        /// <summary>
        /// 设置控件的有效性
        /// </summary>
        protected void SetControlEnabled()
        {
            // Editing needs exactly one selected row; deleting needs at least one.
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void AfterAddValue(object sender, EventArgs<EnVCCourse> e)
        {
            Bind.Add(e.Value);
        }

        private void AfterModityValue(object sender, EventArgs<EnVCCourse> e)
        {
            // Replaces the current row with the modified course, the row that was handed to the
            // dialog as Value.
            Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            // Wizard and import change data in bulk, so the list is re-queried instead of patched.
            if (new CourseWizardFm().ShowDialog() == DialogResult.OK)
                QueryUc.DoQuery();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            ValueText<bool> re = BaseDataComm.ImportCourse();
            // A null result ends the handler with no message.
            if (re == null) return;
            if (re.Value)
            {
                ExUI.ShowInfo("导入数据成功，信息：" + re.Text);
                QueryUc.DoQuery();
            }
            else
            {
                ExUI.ShowErrInfo("导入数据失败，信息：" + re.Text);
            }
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            ValueText<bool> re = BaseDataComm.ExportCourse(Bind.DataSource, Bind.DataSourceName);
            if (re == null) return;
            if (re.Value)
            {
                ExUI.ShowInfo("导出数据成功，信息：" + re.Text);
            }
            else
            {
                ExUI.ShowErrInfo("导出数据失败，信息：" + re.Text);
            }
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no current row does nothing; otherwise it acts as a click on the
            // edit button.
            if (Bind.Current == null) return;
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }
    }
}
