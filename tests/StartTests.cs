using System.Collections.Generic;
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
            var urls = new List<WSUrl>
            {
                new WSUrl { Source = "LastRun", Url = "http://localhost:" + ServerFixture.FreePort() + "/VC4WS" },
                new WSUrl { Source = "Default", Url = F.Url }
            };

            var biz = VCApp.GetClientBizLogic(urls).Value;

            Assert.Equal(F.Url, biz.ServiceUrl);
            Assert.Equal("admin", biz.Login("admin", "admin").Value.User.LoginId);
        }

        [Fact]
        public void MainFm_LogsInAndEnablesTheFunctionTreeForTheOpenSolution()
        {
            EMClientApp.WSUrlList.Clear();
            EMClientApp.WSUrlList.Add(new WSUrl { Source = "params", Url = F.Url });
            EMClientApp.ClientBizLogic = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                LoginFm login = null;
                foreach (Form fm in Application.OpenForms)
                    login = fm as LoginFm ?? login;
                if (login == null) return;
                timer.Stop();
                login.Controls.Find("LoginIdTb", true)[0].Text = "admin";
                login.Controls.Find("PasswordTb", true)[0].Text = "admin";
                ((Button)login.Controls.Find("LoginBtn", true)[0]).PerformClick();
            };
            timer.Start();
            var main = new MainFm();

            main.Show();

            var tree = (TreeView)main.Controls.Find("TransactionTreeView", true)[0];
            TreeNode baseData = tree.Nodes[1];
            Assert.Equal("基础数据维护", baseData.Text);
            Assert.Equal(SystemColors.Control, baseData.ForeColor);
            VCApp.BizLogic.OpenSolution(VCApp.BizLogic.SolutionMng.AddSolution(new EnVCSolution { Name = "start" }).Value);
            Assert.Equal(SystemColors.ControlText, baseData.ForeColor);
            main.Dispose();
            timer.Dispose();
        }
    }
}
