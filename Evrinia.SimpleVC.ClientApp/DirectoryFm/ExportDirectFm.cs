/*
 * Routes the output menu's buttons to transaction codes. Both button groups send ItemClick to one
 * handler, and the clicked item's text picks which TransactionResponse code to raise.
 */
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 课表导出
    /// </summary>
    public partial class ExportDirectFm : BaseDirectFm
    {
        public ExportDirectFm()
        {
            InitializeComponent();
        }

        private void shadowButtonGroup1_ItemClick(object sender, TorsaRen.Extend.ControlEx.ButtonGroupEventArgs e)
        {
            // Matching is on exact item text, so renaming a button in the designer needs the same
            // change here. Text with no matching case falls to default and does nothing.
            switch (e.Value)
            {
                case "打印班级课表":
                    TransactionResponse.Response(TransactionCodeTree.Output.Print.SquadSchedule);
                    break;
                case "打印教师课表":
                    TransactionResponse.Response(TransactionCodeTree.Output.Print.TeacherSchedule);
                    break;
                case "导出为Excel文件":
                    TransactionResponse.Response(TransactionCodeTree.Output.Export.ExportToExcel);
                    break;
                case "课表网上发布":
                    TransactionResponse.Response(TransactionCodeTree.Output.WebPublish);
                    break;
                case "教师课时统计":
                    TransactionResponse.Response(TransactionCodeTree.Output.Statistics.TeacherLsnActCount);
                    break;
                case "班级课时统计":
                    TransactionResponse.Response(TransactionCodeTree.Output.Statistics.SquadLsnActCount);
                    break;
                default:
                    break;
            }
        }
    }
}
