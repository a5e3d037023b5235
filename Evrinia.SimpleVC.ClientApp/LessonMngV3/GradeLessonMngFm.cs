/*
 * Edits per-grade lesson counts in a grid and saves them through a GradeLessonMng. The grade
 * selection filters the manager's values into the grid, and each edit recomputes the total label
 * and enables Save and OK only while the manager reports changes. Painting flags inconsistent
 * rows, and closing offers to save, keeping the form open if saving fails.
 */
using System;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;
using System.Windows.Forms;
using System.Drawing;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级课务安排窗体
    /// </summary>
    public partial class GradeLessonMngFm : Form
    {
        IGridViewBind<ViewGradeLesson_LsnMng> GradeLessonBind;
        GradeLessonMng Mng;

        /// <summary>
        /// 年级课务安排窗体
        /// </summary>
        public GradeLessonMngFm()
        {
            InitializeComponent();
        }

        private void GradeLessonMngFm_Load(object sender, EventArgs e)
        {
            GradeLessonBind = new GridViewBind<ViewGradeLesson_LsnMng>(GradeLessonGrid,
                VCApp.UserConfig, VCApp.BindToExcel);

            // Setting DataSource can raise SelectedIndexChanged, which returns early while Mng is
            // still null; the explicit call below does the first binding once Mng exists.
            GradeComboBox.DataSource = VCApp.BizLogic.BaseDataMng.BaseDataProvider.ListGrade();

            Mng = new GradeLessonMng();
            GradeComboBox_SelectedIndexChanged(null, null);

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void GradeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Mng == null) return;

            EnVCGrade grade = GradeComboBox.SelectedItem as EnVCGrade;
            GradeLessonBind.Binding(Mng.ValuesFiltrate(grade), VCApp.BizLogic.NowSolution.Name + "_年级课务安排");
            GradeLessonGrid_CellEndEdit(null, null);
        }

        private void GradeLessonGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            ViewGradeLesson_LsnMng vgl = GradeLessonGrid.Rows[e.RowIndex].DataBoundItem as ViewGradeLesson_LsnMng;

            // A row is in error when either count is negative or the total is below twice the
            // double-lesson count, e.g. 3 lessons with 2 doubles needs 4 and fails.
            string ErrInfo = (vgl.LessonActCount < 0 || vgl.DblLessonActCount < 0 || vgl.LessonActCount < vgl.DblLessonActCount * 2) ? "课时数错误" : null;
            // ErrInfo is written only when it changes and the grid is repainted to show it; this
            // pass skips styling, and the repaint then finds ErrInfo equal.
            if (vgl.ErrInfo != ErrInfo)
            {
                vgl.ErrInfo = ErrInfo;
                GradeLessonGrid.Refresh();
                return;
            }

            e.CellStyle.BackColor = e.RowIndex % 2 == 1 ? DrawComm.GridStripeColor : Color.White;

            string fieldName = GradeLessonGrid.Columns[e.ColumnIndex].DataPropertyName;

            if (fieldName == "LessonActCount")
            {
                if (vgl.LessonActCount != 0)
                    e.CellStyle.BackColor = Color.FromArgb(255, 255, 192);
                return;
            }

            if (fieldName == "ErrInfo")
            {
                e.CellStyle.ForeColor = Color.FromArgb(255, 128, 128);
                return;
            }
        }

        private void GradeLessonGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int sum = 0;

            // Sums every bound row of the current grade, which is why it is also called with null
            // arguments after rebinding.
            foreach (ViewGradeLesson_LsnMng vgl in GradeLessonBind.DataSource)
                sum += vgl.LessonActCount;

            LsnActSumLab.Text = "总课时： " + sum + " 节";

            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            bool enable = Mng.IsChanged;
            SaveBtn.Enabled = enable;
            OkBtn.Enabled = enable;
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            ValueText<bool> vt = Mng.Save();
            if (vt.Value)
            {
                // Reloading and rebinding after a successful save makes the grid and IsChanged
                // reflect the stored data.
                Mng.LoadValues();
                GradeComboBox_SelectedIndexChanged(null, null);
                return;
            }

            this.ShowErrInfo("保存失败, 信息: " + vt.Text);
        }

        private void GradeLessonMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus off the grid and pumping messages ends any open cell edit so its value
            // counts before IsChanged is checked.
            GradeComboBox.Focus();
            Application.DoEvents();

            if (!Mng.IsChanged) return;

            // With DialogResult Cancel the user is asked: No closes unsaved, Cancel keeps the form
            // open, Yes falls through to save; any other result saves without asking.
            if (DialogResult == DialogResult.Cancel)
            {
                DialogResult dr = this.ConfirmYesNoCancel("年级课务安排已经修改,是否保存?");
                if (dr != DialogResult.Yes)
                {
                    e.Cancel = dr == DialogResult.Cancel;
                    return;
                }
            }

            ValueText<bool> vt = Mng.Save();
            if (!vt.Value)
            {
                this.ShowErrInfo("保存失败, 信息: " + vt.Text);
                e.Cancel = true;
            }
        }
    }
}
