/*
 * Starts the application as its entry does: GetClientBizLogic picks a working address from a list,
 * and MainFm is shown while a timer watches the open forms for LoginFm and fills it in as admin.
 * Both tests share one ServerFixture and belong to the VCApp collection, so xUnit does not run
 * them in parallel with other tests in that collection that set the application's static client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.Config;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// 程序的启动：连接服务器替身、登录、主界面与功能树
    /// </summary>
    [Collection("VCApp")]
    public class StartTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture F;

        public StartTests(ServerFixture f)
        {
            F = f;
        }

        [Fact]
        public void GetClientBizLogic_GoesOnPastAnAddressThatAnswersNothing()
        {
            // The LastRun entry points at a port that answers nothing, so the call has to move on
            // to the Default entry.
            var urls = new List<WSUrl>
            {
                new WSUrl { Source = "LastRun", Url = "http://localhost:" + ServerFixture.FreePort() + "/VC4WS" },
                new WSUrl { Source = "Default", Url = F.Url }
            };

            var biz = VCApp.GetClientBizLogic(urls).Value;

            Assert.Equal(F.Url, biz.ServiceUrl);
            Assert.Equal("admin", biz.Login("admin", "admin").Value.User.LoginId);
        }

        /// <summary>
        /// Program.Main的启动：MainFm载入时以admin经LoginFm登录
        /// </summary>
        private MainFm LoggedInMainFm()
        {
            // The address list and client are reset so MainFm connects to this fixture's server
            // and logs in again.
            EMClientApp.WSUrlList.Clear();
            EMClientApp.WSUrlList.Add(new WSUrl { Source = "params", Url = F.Url });
            EMClientApp.ClientBizLogic = null;
            // The timer starts before MainFm is shown, because showing it brings up LoginFm, and
            // the ticks are what fill that form in.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                LoginFm login = null;
                // Ticks before LoginFm appears return without doing anything.
                foreach (Form fm in Application.OpenForms)
                    login = fm as LoginFm ?? login;
                if (login == null) return;
                // The timer is disposed before the click, so the login is performed only once.
                timer.Dispose();
                login.Controls.Find("LoginIdTb", true)[0].Text = "admin";
                login.Controls.Find("PasswordTb", true)[0].Text = "admin";
                ((Button)login.Controls.Find("LoginBtn", true)[0]).PerformClick();
            };
            timer.Start();
            var main = new MainFm();
            main.Show();
            return main;
        }

        [Fact]
        public void MainFm_LogsInAndEnablesTheFunctionTreeForTheOpenSolution()
        {
            var main = LoggedInMainFm();

            var tree = (TreeView)main.Controls.Find("TransactionTreeView", true)[0];
            // The second root node is the base-data branch, greyed while no solution is open.
            TreeNode baseData = tree.Nodes[1];
            Assert.Equal("基础数据维护", baseData.Text);
            Assert.Equal(SystemColors.GrayText, baseData.ForeColor);
            // Opening a solution through the application's client turns the node to normal text
            // colour with no form action.
            VCApp.BizLogic.OpenSolution(VCApp.BizLogic.SolutionMng.AddSolution(new EnVCSolution { Name = "start" }).Value);
            Assert.Equal(SystemColors.ControlText, baseData.ForeColor);
            main.Dispose();
        }

        [Fact]
        public void MainFm_ClosingASolutionWhoseSaveFails_KeepsItOpen()
        {
            var main = LoggedInMainFm();
            SolutionJobsTests.OpenWithMovedAct(VCApp.BizLogic, "关闭");
            // 另一客户端删了这个班，其课时活动随之不在，保存被服务器拒绝
            var other = F.OtherClient(VCApp.BizLogic.NowSolution);
            Assert.True(other.BaseDataMng.SquadMng.Remove(other.BaseDataMng.BaseDataProvider.ListSquad().Single()).Value);
            var boxes = new List<string>();

            // The close item sits in a drop-down of the main menu, so items are flattened before
            // it is picked by name; the confirmation is answered Yes, then the error box from the
            // failed save is recorded.
            Dialogs.Answer(() => ((MenuStrip)main.Controls.Find("MainMenu", true)[0]).Items.OfType<ToolStripMenuItem>()
                .SelectMany(x => x.DropDownItems.Cast<ToolStripItem>()).Single(x => x.Name == "CloseSolutionMMItem").PerformClick(),
                Dialogs.Box(boxes, DialogResult.Yes), Dialogs.Box(boxes));

            Assert.Equal(new[] { "确认", "错误" }, boxes);
            // Because the save failed, the solution stays open under its name.
            Assert.Equal("关闭", VCApp.BizLogic.NowSolution.Name);
            main.Dispose();
        }
    }
}
