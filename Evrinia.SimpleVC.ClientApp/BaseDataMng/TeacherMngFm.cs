/*
 * Lists teachers in a grid filtered by the name query panel and a main-course drop-down, and
 * maintains them by adding and editing in TeacherEditFm, deleting, wizard import and Excel import
 * and export. Queries are run by QueryUc_Query, the panel's Query handler, which rebinds the grid
 * from TeacherMng.Query. The grid binding is created in the load handler, so handlers that touch
 * Bind assume the form has loaded. After selection or data changes, SetControlEnabled enables Edit
 * for exactly one selected row and Delete for any selection.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 教师维护，按名称与主授课程查询
    /// </summary>
    public partial class TeacherMngFm : Form
    {
        IGridViewBind<EnVCTeacher> Bind;

        public TeacherMngFm()
        {
            InitializeComponent();
        }

        private void TeacherMngFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<EnVCTeacher>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            // The first item carries a null course, which QueryUc_Query passes to TeacherMng.Query
            // as the all-courses choice.
            MainCourseTcb.Items.Add(new ValueText<EnVCCourse>(null, "(全部)"));
            foreach (EnVCCourse c in VCApp.BizLogic.BaseDataMng.CourseMng.ListCourse())
                MainCourseTcb.Items.Add(new ValueText<EnVCCourse>(c, c.Name));
            MainCourseTcb.SelectedIndex = 0;
            // Subscribed only after index 0 is set, so filling the list does not query; the
            // explicit DoQuery below does the first load.
            MainCourseTcb.SelectedIndexChanged += (s, ev) => QueryUc.DoQuery();

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            QueryUc.DoQuery();
            SetControlEnabled();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            EnVCCourse course = MainCourseTcb.SelectedItem == null ? null : ((ValueText<EnVCCourse>)MainCourseTcb.SelectedItem).Value;
            Bind.Binding(VCApp.BizLogic.BaseDataMng.TeacherMng.Query(e.Value, course), VCApp.BizLogic.NowSolution.Name + "_教师");
            SetControlEnabled();
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            TeacherEditFm fm = new TeacherEditFm();
            // Both events update the grid in place: an added teacher is appended and a modified
            // one replaces the current row, so no requery is needed.
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
            SetControlEnabled();
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            TeacherEditFm fm = new TeacherEditFm();
            // Edit is enabled only for a single selection, so Current is the one teacher being
            // edited.
            fm.Value = Bind.Current;
            fm.AfterAddValue += AfterAddValue;
            fm.AfterModityValue += AfterModityValue;
            fm.ShowDialog();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            string name = BaseDataComm.GetBaseDataNameList(Bind.SelectedObjects);
            if (!ExUI.Confirm("试图删除: " + name + "， 程序要求确认")) return;
            foreach (EnVCTeacher v in Bind.SelectedObjects)
            {
                ValueText<bool> vt = VCApp.BizLogic.BaseDataMng.TeacherMng.Remove(v);
                // Only teachers the business layer removed leave the grid; a failure shows its
                // message and the loop goes on, so with three selected and the second failing, the
                // first and third are removed.
                if (vt.Value) Bind.Remove(v);
                else ExUI.ShowErrInfo("删除失败，信息: " + vt.Text);
            }
            SetControlEnabled();
        }

        /// <summary>
        /// 设置控件的有效性
        /// </summary>
        protected void SetControlEnabled()
        {
            EditTs.Enabled = Bind.IsOnlyOneSelect;
            DeleteTs.Enabled = Bind.HasSelected;
        }

        private void AfterAddValue(object sender, EventArgs<EnVCTeacher> e)
        {
            Bind.Add(e.Value);
        }

        private void AfterModityValue(object sender, EventArgs<EnVCTeacher> e)
        {
            Bind.Current = e.Value;
        }

        private void WizardTs_Click(object sender, EventArgs e)
        {
            if (new TeacherWizardFm().ShowDialog() == DialogResult.OK)
                QueryUc.DoQuery();
        }

        private void ImportTs_Click(object sender, EventArgs e)
        {
            ValueText<bool> re = BaseDataComm.ImportTeacher();
            // A null result shows nothing and skips the requery.
            if (re == null) return;
            if (re.Value)
            {
                ExUI.ShowInfo("导入数据成功，信息：" + re.Text);
                QueryUc.DoQuery();
            }
            else ExUI.ShowErrInfo("导入数据失败，信息：" + re.Text);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            ValueText<bool> re = BaseDataComm.ExportTeacher(Bind.DataSource, Bind.DataSourceName);
            if (re == null) return;
            if (re.Value) ExUI.ShowInfo("导出数据成功，信息：" + re.Text);
            else ExUI.ShowErrInfo("导出数据失败，信息：" + re.Text);
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Bind.Current == null) return;
            ExWinFm.ControlClick(EditTs);
        }

        private void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            // 载入前表格已有选择变化
            if (Bind != null) SetControlEnabled();
        }
    }
}
