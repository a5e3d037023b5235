/*
 * Lets the user tick several courses in a grid, optionally capped at MaxCount, and returns the
 * ticked ones through Values. Load binds every course and pre-ticks any incoming Values. Each
 * query rebinds the grid with the current picks kept at the top and the matching unpicked courses
 * after them. Closing with OK copies the picks into Values unless they exceed the cap; any other
 * close leaves Values null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.Model;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    public partial class CourseMultiSltFm : Form
    {
        /// <summary>
        /// Holds the incoming pre-selection, then the result written by FormClosing.
        /// </summary>
        private IList<EnVCCourse> _Values;
        private int _MaxCount;

        public CourseMultiSltFm()
        {
            InitializeComponent();
        }

        public IList<EnVCCourse> Values
        {
            get { return _Values; }
            set { _Values = value; }
        }

        /// <summary>设置最大值，0为无限制</summary>
        public int MaxCount
        {
            get { return _MaxCount; }
            set { _MaxCount = value; }
        }

        private GridCheckBind<EnVCCourse> Bind;

        private void CourseMultiSltFm_Load(object sender, EventArgs e)
        {
            Bind = new GridCheckBind<EnVCCourse>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            Bind.Comparison = BaseDataSelectCommon.BaseDataComparison;
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            // Binding must run before SelectedObjects is set, so the rows to tick already exist.
            Bind.Binding(VCApp.BizLogic.BaseDataMng.CourseMng.ListCourse(), VCApp.BizLogic.NowSolution.Name + "_课程");
            
            if (Values != null)
                Bind.SelectedObjects = Values;

            // The count is appended to the label's existing text; with 0 (no limit) the label is
            // hidden.
            if(MaxCount > 0)
                MaxCountLab.Text += MaxCount;
            else
                MaxCountLab.Visible = false;

            SetControlEnabled();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // Example: if courses 1 and 2 are ticked and the query returns 2 and 3, the new list
            // is [1, 2, 3], because 2 is filtered out of the query results by AutoId.
            IList<EnVCCourse> selected = Bind.SelectedObjects;

            IEnumerable<long> selectedIdList = selected.Select(x => x.AutoId);
            IList<EnVCCourse> showList = VCApp.BizLogic.BaseDataMng.CourseMng.Query(e.Value);
            IEnumerable<EnVCCourse> unSelected = showList.Where(x=> !selectedIdList.Any(y=> y == x.AutoId) );
            this.Bind.Binding(selected.Union(unSelected).ToList(), VCApp.BizLogic.NowSolution.Name + "_课程");
            // Binding is followed by restoring the earlier picks, so they stay ticked in the
            // rebuilt list.
            Bind.SelectedObjects = selected;
            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
        }

        private void CourseMultiSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Example: with MaxCount 3 and four courses ticked, OK shows the error and the form
            // stays open; with MaxCount 0 any count passes.
            if (DialogResult == System.Windows.Forms.DialogResult.OK && MaxCount > 0 && Bind.SelectedObjects.Count > MaxCount)
            {
                ExUI.ShowErrInfo("选择数不得大于：" + MaxCount);
                e.Cancel = true;
            }
            else
            {
                Values = DialogResult == System.Windows.Forms.DialogResult.OK ? Bind.SelectedObjects : null;
            }

        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking flips the tick on the current row.
            Bind.CurrentSelected = !Bind.CurrentSelected;
        }
    }
}
