/*
 * Shows a read-only grid of EtpCommonLsn records built by CommonLsnImportExportMng and writes them
 * to an Excel file when the toolbar button is clicked. The grid binding is created in the Load
 * handler, so export depends on Load having run first. Export writes whatever the binding
 * currently holds as its data source, then reports either success or the returned error text.
 */
#region



using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;
using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Framework.GridBind;
using TorsaRen.ExcelImportExport;

#endregion

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class CommonLsnExportFm : Form
    {
        private IContainer components = null;
        private DataGridView NowDataGrid;
        private ToolStrip toolStrip1;
        private ToolStripButton ExportTs;
        private IGridViewBind<EtpCommonLsn> NowDataBind;
        private CommonLsnImportExportMng mng;

        public CommonLsnExportFm()
        {
            InitializeComponent();
        }

        private CommonLsnImportExportMng Mng { get => mng; set => mng = value; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CommonLsnExportFm));
            NowDataGrid = new DataGridView();
            toolStrip1 = new ToolStrip();
            ExportTs = new ToolStripButton();
            ((ISupportInitialize)NowDataGrid).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // NowDataGrid
            // 
            NowDataGrid.AllowUserToAddRows = false;
            NowDataGrid.AllowUserToDeleteRows = false;
            NowDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            NowDataGrid.Dock = DockStyle.Fill;
            NowDataGrid.Location = new Point(0, 25);
            NowDataGrid.Name = "NowDataGrid";
            NowDataGrid.ReadOnly = true;
            NowDataGrid.RowTemplate.Height = 23;
            NowDataGrid.Size = new Size(632, 428);
            NowDataGrid.TabIndex = 3;
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { ExportTs });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(632, 25);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // 
            // ExportTs
            // 
            ExportTs.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ExportTs.Image = (Image)resources.GetObject("ExportTs.Image");
            ExportTs.ImageTransparentColor = Color.Magenta;
            ExportTs.Name = "ExportTs";
            ExportTs.Size = new Size(63, 22);
            ExportTs.Text = "导出Excel";
            ExportTs.Click += ExportTs_Click;
            // 
            // CommonLsnExportFm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(632, 453);
            Controls.Add(NowDataGrid);
            Controls.Add(toolStrip1);
            MinimizeBox = false;
            MinimumSize = new Size(640, 480);
            Name = "CommonLsnExportFm";
            Text = "特殊课务导出";
            Load += CommonLsnExportFm_Load;
            ((ISupportInitialize)NowDataGrid).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }


        private void CommonLsnExportFm_Load(object sender, EventArgs e)
        {
            Mng = new CommonLsnImportExportMng();
            // Column definitions come from two attribute providers, one reading ORM property
            // attributes and one reading Excel column attributes, which are passed together to the
            // column manager.
            NowDataBind = new GridViewBind<EtpCommonLsn>(NowDataGrid, VCApp.UserConfig, 
                VCApp.BindToExcel, 0,
                new GridBindColumnMngImplV1<EtpCommonLsn>(
                    new IAttributeProvider<GridBindColumnAttribute>[]
                    {
                        new AttributeProviderOrmProperty2GridBindColumn(),
                        new AttributeProviderExcelColumn2GridBindColumn()
                    }));
            // The second argument is the current solution name plus a fixed suffix, the same base
            // name the save dialog later proposes as the default file name.
            NowDataBind.Binding(Mng.BuildExportData(),
                VCApp.BizLogic.NowSolution.Name + "_特殊课务安排");
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ExportTs_Click(object sender, EventArgs e)
        {
            var file = ExIO.GetSaveFileName(
                "xls files(*.xls)|*.xls|All files(*.*)|*.*", VCApp.BizLogic.NowSolution.Name + "_特殊课务安排", null);
            // With no path chosen (null or empty), the handler returns without exporting.
            if (string.IsNullOrEmpty(file))
            {
                return;
            }
            // The result's Value flags success, and its Text carries the failure message shown in
            // the error branch.
            ValueText<bool> result = VCApp.ExcelImportExport.ExportPlane<EtpCommonLsn>(file, NowDataBind.DataSource);
            if (result.Value)
            {
                ExUI.ShowInfo("成功导出特殊课务安排到文件：" + file);
            }
            else
            {
                ExUI.ShowErrInfo("导出特殊课务安排失败，信息：" + result.Text);
            }
        }

    }
}
