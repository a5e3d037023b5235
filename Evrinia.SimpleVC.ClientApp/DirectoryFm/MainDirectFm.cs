/*
 * Quick-launch form whose picture buttons open areas of the program. Most buttons share
 * DirectBtn_Click, which uses the clicked button's caption as a key into FormMap, filled in the
 * constructor. The other handlers open scheduling dialogs or web pages directly.
 * OnNowSolutionChanged enables the solution-dependent buttons only while a current solution
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.ClientApp.RuleMng;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientApp.BaseDataMng;
using Evrinia.K12EM.Model;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    public partial class MainDirectFm : BaseDirectFm
    {
        public MainDirectFm()
        {
            InitializeComponent();
            // Each key must equal a button's Text exactly, since DirectBtn_Click looks up by
            // caption; changing a caption without changing its key breaks that button.
            FormMap.Add("基础数据", typeof(BaseDataDirectFm));
            FormMap.Add("课务安排", typeof(LessonDirectFm));
            FormMap.Add("规则管理", typeof(RuleDirectFm));
            FormMap.Add("课表输出", typeof(ExportDirectFm));
            FormMap.Add("调课代课管理", typeof(ProcessDirectFm));
            FormMap.Add("系统设置", typeof(SystemMngDirectFm));
            FormMap.Add("测试", typeof(TestDirectFm));
        }

        private void MainDirectFm_Load(object sender, EventArgs e)
        {
            // CloseBtn is inherited from the base form and is hidden here.
            this.CloseBtn.Visible = false;
            // The test button appears only when ExDbg.IsAttached is true.
            this.TestPb.Visible = ExDbg.IsAttached;
        }

        public void DirectBtn_Click(object sender, EventArgs e)
        {
            string appName = (sender as Control).Text;
            // The one caption routed here that opens an external web page instead of going through
            // DefItemClick.
            if (appName == "远航软件") System.Diagnostics.Process.Start("http://www.schedule-vendor.example");
            else DefItemClick(appName);
        }

        private void DataImportPb_Click(object sender, EventArgs e)
        {
            // Import is started through a transaction code rather than by opening a form here.
            TransactionResponse.Response(TransactionCodeTree.Lesson.GradeLesson.Import);
        }

        private void AutoSchedulePb_Click(object sender, EventArgs e)
        {
            var fm = new ScheduleFm();
            fm.SchedulePara = new VcSchedulePara { OnlyPerfect = false, ScheduleAttempts = VcCommon.DefaultScheduleAttempts };
            fm.SchedulePara.squadList = new List<EnVCSquad>();
            // Flattens the squads of every group into one list; two groups with 3 and 2 squads
            // give 5 entries.
            foreach (var grp in VCApp.BizLogic.Engine.ListGroupMember())
                foreach (var squ in grp.SquadList)
                    fm.SchedulePara.squadList.Add(squ);
            // The schedule is checked only when the dialog returns OK.
            if (fm.ShowDialog() == DialogResult.OK)
            {
                var failNum = VCApp.BizLogic.Engine.GetFailedActList().FailedActCount;
                if (failNum > 0) ExUI.ShowErrInfo("当前课表尚存在违反规则与冲突的课节 " + failNum);
                else ExUI.ShowInfo("课表正确, 无任何违反规则与冲突的课节");
            }
        }

        private void CourseRulePb_Click(object sender, EventArgs e)
        {
            var fm = new CourseRuleFm();
            fm.ShowDialog();
            // Runs after the dialog closes, whatever its result.
            VCApp.BizLogic.SynchronizationClientModule();
        }

        public void OnNowSolutionChanged()
        {
            // Nine buttons follow the current solution; system setup, help, test and the web-link
            // button stay as they are.
            this.DataImportPb.Enabled = VCApp.BizLogic.NowSolution != null;
            this.CourseRulePb.Enabled = VCApp.BizLogic.NowSolution != null;
            this.AutoSchedulePb.Enabled = VCApp.BizLogic.NowSolution != null;
            this.SchedulePublishPb.Enabled = VCApp.BizLogic.NowSolution != null;
            
            this.BaseDataMngPb.Enabled = VCApp.BizLogic.NowSolution != null;
            this.LessonMngPb.Enabled = VCApp.BizLogic.NowSolution != null;
            this.RuleMngPb.Enabled = VCApp.BizLogic.NowSolution != null;
            this.ExportPb.Enabled = VCApp.BizLogic.NowSolution != null;
            this.ProcMngPb.Enabled = VCApp.BizLogic.NowSolution != null;
        }

        private void SchedulePublishPb_Click(object sender, EventArgs e)
        {
            // Reads NowSolution.AutoId, so it needs a current solution; OnNowSolutionChanged
            // disables this button when there is none.
            string Url = VCApp.BizLogic.BuileWebPublishTempKey(VCApp.BizLogic.NowSolution.AutoId);
            if (string.IsNullOrEmpty(Url)) ExUI.ShowErrInfo("获取课表预览链接失败");
            else System.Diagnostics.Process.Start(Url);
        }

        private void HelpPb_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(EMCommon.Product.HelpUrl_VC4);
        }
    }
}
