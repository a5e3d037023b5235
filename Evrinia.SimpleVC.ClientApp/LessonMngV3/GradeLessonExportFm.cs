/*
 * Shows the grade lesson arrangement in two read-only grids and writes the same data to an Excel
 * file on request. The load handler builds the data set once and binds its first table to the
 * upper grid and its second table to the lower grid. The export button then reuses that stored
 * data set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public partial class GradeLessonExportFm : Form
    {
        private DataSet exportData;
        private DataSet ExportData
        {
            get { return exportData; }
            set { exportData = value; }
        }

        public GradeLessonExportFm()
        {
            InitializeComponent();
        }

        private void LessonExportFm_Load(object sender, EventArgs e)
        {
            ExportData = GradeLessonImportExportMng.BuildExportData();
            GradeCorseActCountGrid.DataSource = ExportData.Tables[0];
            SquadCorseTeacherGrid.DataSource = ExportData.Tables[1];

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            String fileName = ExIO.GetSaveFileName( "xls files(*.xls)|*.xls|All files(*.*)|*.*",
                VCApp.BizLogic.NowSolution.Name + "_年级课务安排",null);
            // An empty or null file name ends the export silently, with no message.
            if(string.IsNullOrEmpty(fileName))
                return;
            // Exports the data set built at load, so it is not rebuilt here. Value reports
            // success, and Text carries the failure message shown to the user.
            ValueText<bool> Rs = VCApp.BindToExcel.DataSetToExcel(ExportData, fileName);
            if (Rs.Value)
                ExUI.ShowInfo("导出年级课务安排到文件： " + fileName);
            else
                ExUI.ShowErrInfo("导出年级课务安排失败，信息： " + Rs.Text);
        }
    }
}
