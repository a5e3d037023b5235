/*
 * Shows per-teacher lesson counts in a read-only grid. Load creates the binding, fills it once
 * from LessonMng, and attaches the form memory helper.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.ExportMng
{
    public partial class TeacherLsnActCountFm : Form
    {
        IGridViewBind<VcTchLsnCountItem> Bind;

        public TeacherLsnActCountFm()
        {
            InitializeComponent();
        }

        private void TeacherLsnActCountFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<VcTchLsnCountItem>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            // A null argument is passed to ListTchLsnCountItem. The rows are bound under the
            // solution name plus a fixed suffix and are not refreshed while the form stays open.
            Bind.Binding(VCApp.BizLogic.LessonMng.ListTchLsnCountItem(null), VCApp.BizLogic.NowSolution.Name +  "_教师课时统计");
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

    }
}
