/*
 * Read-only dialog showing the logged-in user's fields and the service URL in use, read from the
 * shared ClientBizLogic when the form loads.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12EM.Model;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// 查看当前登录用户的注册信息
    /// </summary>
    public partial class ViewUserInfoFm : Form
    {
        public ViewUserInfoFm()
        {
            InitializeComponent();
        }

        private void ViewUserInfoFm_Load(object sender, EventArgs e)
        {
            EnEMUser user = EMClientApp.ClientBizLogic.User;
            LoginIdLab.Text = user.LoginId;
            NameLab.Text = user.Name;
            CustomerNameLab.Text = user.CustomerName;
            // This is the URL of the connection that logged in, the same value LoginFm saved to
            // the config.
            ServiceUrlLab.Text = EMClientApp.ClientBizLogic.ServiceUrl;
        }
    }
}
