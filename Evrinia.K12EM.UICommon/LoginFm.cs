/*
 * Login dialog that connects to the service and checks the login name and password. It stores the
 * connection in the shared EMClientApp.ClientBizLogic, which the other dialogs rely on. It also
 * saves the working URL to the client config and closes with OK only on success.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// 登录：连接服务器并验证登录名与口令
    /// </summary>
    public partial class LoginFm : Form
    {
        public LoginFm()
        {
            InitializeComponent();
        }

        private void LoginFm_Load(object sender, EventArgs e)
        {
            Text = EMClientApp.ProductInfo_ProductName + " 登录";
            // The list only shows addresses with their source and skips entries with an empty Url;
            // the connection attempt uses the whole WSUrlList, not the selected row.
            foreach (WSUrl url in EMClientApp.WSUrlList)
                if (!string.IsNullOrEmpty(url.Url))
                    UrlListBox.Items.Add(url.Url + "  (" + url.Source + ")");
        }

        private void LoginBtn_Click(object sender, EventArgs e)
        {
            InfoLabel.Text = "正在连接服务器...";
            // Lets the status text repaint before the blocking connection call.
            Application.DoEvents();
            // 连接一次即可，口令错误时重试沿用同一连接
            if (EMClientApp.ClientBizLogic == null)
            {
                // On failure ClientBizLogic stays null, so the next click tries to connect again.
                ValueText<IEMClientBizLogic> biz = EMClientApp.GetClientBizLogic(EMClientApp.WSUrlList);
                if (biz.Value == null)
                {
                    InfoLabel.Text = biz.Text;
                    return;
                }
                EMClientApp.ClientBizLogic = biz.Value;
            }

            // The login name is trimmed but the password is sent exactly as typed.
            ValueText<EnLoginResult> result = EMClientApp.ClientBizLogic.Login(LoginIdTb.Text.Trim(), PasswordTb.Text);
            if (result.Value == null)
            {
                InfoLabel.Text = "登录失败：" + result.Text;
                PasswordTb.SelectAll();
                PasswordTb.Focus();
                return;
            }
            // 记下连接成功的地址，下次启动时优先使用
            EMClientApp.ClientConfig.WriteString("AppConfig", "VCWSUrl", EMClientApp.ClientBizLogic.ServiceUrl);
            // Setting DialogResult closes the modal dialog; every failure path returns earlier and
            // keeps the dialog open.
            DialogResult = DialogResult.OK;
        }
    }
}
