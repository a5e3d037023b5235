/*
 * Holds client-wide state in static members: configuration, the business-logic object, the main
 * form, application info and an ordered list of web-service addresses. ClientAppInit must run
 * first. It decides whether the app was launched through ClickOnce, loads an XML config file and
 * records the entry assembly's version. It then appends candidate service addresses to WSUrlList
 * in priority order: the ClickOnce activation query, else the first entry from the server-info
 * service, then the last-run address, then the default. Login then shows the login dialog and
 * checks that a user is present.
 */
using System;
using System.Collections.Generic;
using TorsaRen;
using TorsaRen.Framework;
using System.Web;
using TorsaRen.Framework.Config;
using TorsaRen.Extend;
using TorsaRen.Framework.WSModelConvert;
using Evrinia.K12EM.Model;
using Evrinia.K12EM.UICommon.TSServerInfoRef;
using System.Windows.Forms;
using System.Reflection;
using System.Deployment.Application;
using EnServiceInfo = Evrinia.K12EM.Model.EnServiceInfo;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// WS的URL列表
    /// </summary>
    public delegate ValueText<IEMClientBizLogic> dlgGetClientBizLogic(IList<WSUrl> urlList);

    /// <summary>
    /// 省中心WWW系统的基本信息及Porxy系统中都可通用的操作方法
    /// </summary>
    public static class EMClientApp
    {
        /// <summary>
        /// 程序名
        /// </summary>
        public static string ProductInfo_ProductName { get; set; }

        /// <summary>
        /// 配置信息
        /// </summary>
        public static IConfig ClientConfig { get; set; }

        /// <summary>
        /// 客户端的业务对象
        /// </summary>
        public static Evrinia.K12EM.Model.IEMClientBizLogic ClientBizLogic { get; set; }

        /// <summary>
        /// 主界面
        /// </summary>
        public static Form MainFm { get; set; }

        /// <summary>
        /// 是否有敲定的业务方案，Slolution
        /// </summary>
        public static bool HasSln { get; set; }

        /// <summary>
        /// 是否自动打开Slolution，默认值=false
        /// </summary>
        public static bool IsAutoOpenSln { get; set; } = false;

        /// <summary>
        /// 连接服务器，获取客户端业务实例
        /// </summary>
        public static dlgGetClientBizLogic GetClientBizLogic { get; set; }

        /// <summary>
        /// Starts as WinForm; ClientAppInit overwrites LoginKind according to how the app was
        /// launched.
        /// </summary>
        public static EnClientAppInfo ClientAppInfo = new EnClientAppInfo() {
            LoginKind = LoginKind.WinForm
        };

        /// <summary>
        /// ClientAppInit only appends to this list and never clears it, so calling it twice repeats
        /// the entries.
        /// </summary>
        public static IList<WSUrl> WSUrlList = new List<WSUrl>();
        /// <summary>
        /// 列出Evrinia系统登记的服务（中心、省级、市级、区级）
        /// </summary>
        /// <param name="evriniaWebWS"></param>
        /// <param name="ServerId"></param>
        /// <param name="securityKey"></param>
        /// <returns></returns>
        public static ValueText<IList<EnServiceInfo>> ListServerInfoFromEvriniaWeb(string evriniaWebWS, string ServerId, string securityKey)
        {
            //创建Web Service代理对象
            TSServerInfoSvc proxy = new TSServerInfoSvc();
            // Redirects the generated proxy away from its built-in default address, using the
            // caller's base address passed through UpdateWebServiceUrl.
            proxy.Url = evriniaWebWS.UpdateWebServiceUrl(proxy.Url);

            // Every exception from the call or the conversion is caught, so callers must check
            // Value for null rather than expect a throw.
            try
            {
                TSServerInfoRef.EnServiceInfo[] infos = proxy.ListServerInfo(securityKey, ServerId);
                // Converts the proxy's generated EnServiceInfo array into the model's
                // EnServiceInfo type.
                List<EnServiceInfo> ret = new WSModelConverterImpl().ToList<TSServerInfoRef.EnServiceInfo, EnServiceInfo>(infos);
                return new ValueText<IList<EnServiceInfo>>(ret);
            }
            catch (Exception e)
            {
                // The message includes the proxy URL actually used, so a wrong address shows up in
                // the error text.
                return new ValueText<IList<EnServiceInfo>>(null,"地址：" + proxy.Url + "\r\n错误信息：" + e.Message);
            }
        }

        /// <summary>
        /// 客户端初始化
        /// </summary>
        /// <param name="serverId"></param>
        /// <param name="clickOnceParamsKey"></param>
        /// <param name="tsSoftListServerInfoSecurityKey"></param>
        /// <returns></returns>
        public static void ClientAppInit(
                string serverId, 
                string clickOnceParamsKey,
                string tsSoftListServerInfoSecurityKey,
                string defaultWSUrl)
        {
            // IsNetworkDeployed is true only when the app was started through ClickOnce.
            ClientAppInfo.LoginKind = ApplicationDeployment.IsNetworkDeployed ? LoginKind.ClickOnce : LoginKind.WinForm;

            string xmlFileName = ExApp_WinFm.GetAssistFileName(
                ClientAppInfo.LoginKind == LoginKind.ClickOnce ? ".." : null,
                ".xml");

            // ClientConfig must exist before the last-run address is read below.
            ClientConfig = new ConfigImpl_XML(xmlFileName, true);

            ClientAppInfo.ClientVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();

            //尝试从ClickOnce的参数中获取WSUrl
            if (ApplicationDeployment.IsNetworkDeployed && (ApplicationDeployment.CurrentDeployment.ActivationUri != null))
            {
                string paramStr = ApplicationDeployment.CurrentDeployment.ActivationUri.Query;
                var query_params = HttpUtility.ParseQueryString(paramStr);
                string url = query_params[clickOnceParamsKey];
                if (!string.IsNullOrEmpty (url))
                {
                    // A secure address ("https:") is kept as well as a plain one.
                    int index = url.ToLower().IndexOf("http:");
                    if (index < 0) index = url.ToLower().IndexOf("https:");
                    if (index >= 0)
                    {
                        WSUrlList.Add(new WSUrl() {
                            Source = "Deployment QueryString",
                            Url = url.Substring(index)
                        });
                    }
                }
            }

            //尝试从如下地址中获取服务资料
            if (WSUrlList.Count == 0)
            {
                // Only consulted when the activation query supplied no address, and only the first
                // returned entry is used.
                var retText = ListServerInfoFromEvriniaWeb(ExUrl.FormatPath("http://www.serverinfo.example") + "WS/", serverId, tsSoftListServerInfoSecurityKey);
                // A failed lookup has a null Value and adds nothing, so the method falls through
                // to the remaining sources.
                if (retText.Value != null && retText.Value.Count >0)
                {
                    WSUrlList.Add(new WSUrl()
                    {
                        Source = "EvriniaWeb",
                        Url = retText.Value[0].Url
                    });
                }
            }

            //第三次尝试上次使用的地址
            string lastRunWSUrl = ClientConfig.ReadString("AppConfig", "VCWSUrl");
            // The last-run address is stored in section "AppConfig" under key "VCWSUrl".
            if (!string.IsNullOrEmpty (lastRunWSUrl))
            {
                WSUrlList.Add(new WSUrl() {
                    Source = "LastRun",
                    Url = lastRunWSUrl
                });
            }

            // The default is always appended last, even if null or empty, so after initialisation
            // the list holds at least one entry.
            WSUrlList.Add(new WSUrl()
            {
                Source = "Default",
                Url = defaultWSUrl
            });
        }

        public static bool Login()
        {
            // The form is disposed when the using block ends. Login succeeds only if the dialog
            // returns OK and ClientBizLogic and its User are both non-null by then.
            using (LoginFm fm = new LoginFm())
                return ((fm.ShowDialog() == DialogResult.OK) && (ClientBizLogic != null) && (ClientBizLogic.User != null));
        }
    }
}
