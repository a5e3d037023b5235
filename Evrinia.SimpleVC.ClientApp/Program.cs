/*
 * Starts the client application. An optional first argument that contains "http:" is added as a
 * service URL with Source "params". The main form then runs on this STA thread.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace Evrinia.SimpleVC.ClientApp
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(params string[] para)
        {
            if (para.Length > 0)
            {
                string sPara = ExString.SafeTrim(para[0]);
                if (!string.IsNullOrEmpty(sPara))
                {
                    int iHttp = sPara.ToLower().IndexOf("http:");
                    if (iHttp >= 0)
                        EMClientApp.WSUrlList.Add(new WSUrl { Source = "params", Url = sPara.Substring(iHttp) });
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFm());
        }

    }
}
