/*
 * Hosts the server inside the test process on a free loopback port, with its own temp folder for
 * data and user list. Clients are built in layers: Client connects without logging in, LogIn adds
 * a login, and OpenNewSolution also sets the static VCApp and EMClientApp state the forms read,
 * then opens a new solution. OtherClient gives a second admin session on the same solution.
 * Dispose stops the host and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using SimpleVCServer;
using TorsaRen.BindToExcel_Aspose;
using TorsaRen.ExcelImportExportImpl_Aspose;
using TorsaRen.Framework.Config;
using Xunit;

// 各测试类在同一进程中各自启动服务器替身（对象URI都是VC4WS），窗体又在Mono下，故测试类依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimpleVC.Tests
{
    /// <summary>
    /// The server stand-in hosted in the test process on a free port, with its own data and users.
    /// </summary>
    public sealed class ServerFixture : IDisposable, IUIModule
    {
        /// <summary>
        /// A unique folder per fixture, so fixtures never share data or users.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "vcsrv-" + Guid.NewGuid().ToString("N"));
        private readonly ServerHost Host;
        public readonly string Url;

        public ServerFixture()
        {
            Directory.CreateDirectory(Dir);
            // LogIn's default admin/admin matches the first two fields of the first line.
            File.WriteAllLines(Path.Combine(Dir, "users.txt"), new[] { "admin,admin,管理员,示范学校", "teacher,t1,教师甲", "wang,wang,王老师,示范学校" });
            int port = FreePort();
            Url = "http://localhost:" + port + "/VC4WS";
            Host = ServerHost.Start(port, Path.Combine(Dir, "data.dat"), Path.Combine(Dir, "users.txt"));
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            // Port 0 lets the OS pick a free port; the listener is stopped so the host can bind
            // that port.
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Discards every message; tests that need messages replace biz.UI.
        /// </summary>
        public void UIMessageHandler(Message_UI message, object data) { }

        /// <summary>
        /// 经VCApp.GetClientBizLogic连接本替身（未登录）
        /// </summary>
        public VCClientBizLogicImpl Client()
        {
            var biz = (VCClientBizLogicImpl)VCApp.GetClientBizLogic(new List<WSUrl> { new WSUrl { Url = Url } }).Value;
            biz.UI = this;
            return biz;
        }

        /// <summary>
        /// 连接并登录；登录被拒时为null
        /// </summary>
        public VCClientBizLogicImpl LogIn(string loginId = "admin", string password = "admin")
        {
            VCClientBizLogicImpl biz = Client();
            // A refused login gives a null Value, and then null is returned instead of the client.
            return biz.Login(loginId, password).Value == null ? null : biz;
        }

        /// <summary>
        /// 另一客户端以admin登录并打开同一方案，其改动已登录者的缓存还不知道
        /// </summary>
        public VCClientBizLogicImpl OtherClient(EnVCSolution sln)
        {
            VCClientBizLogicImpl other = LogIn();
            other.OpenSolution(sln);
            return other;
        }

        /// <summary>
        /// 如MainFm登录后那样设置VCApp
        /// </summary>
        public void SetUpVCApp(VCClientBizLogicImpl biz)
        {
            // Static state, overwritten on every call, so the forms use whichever client was set
            // up last.
            VCApp.BizLogic = biz;
            EMClientApp.ClientBizLogic = biz;
            VCApp.BindToExcel = new BindToExcelImpl();
            VCApp.ExcelImportExport = new ExcelImportExportImpl();
            VCApp.UserConfig = biz.GetUserConfig();
            VCApp.ViewStyle = new ViewStyleMng(VCApp.UserConfig);
            EMClientApp.ClientConfig = new ConfigImpl_XML(Path.Combine(Dir, "client.xml"), true);
        }

        /// <summary>
        /// 以admin登录，设置VCApp，加入并打开方案sln
        /// </summary>
        public VCClientBizLogicImpl OpenNewSolution(EnVCSolution sln)
        {
            VCClientBizLogicImpl biz = LogIn();
            SetUpVCApp(biz);
            // The solution AddSolution returns, not the argument, is the one opened.
            biz.OpenSolution(biz.SolutionMng.AddSolution(sln).Value);
            return biz;
        }

        public void Dispose()
        {
            Host.Dispose();
            // The folder is removed only after the host is disposed.
            Directory.Delete(Dir, true);
        }
    }
}
