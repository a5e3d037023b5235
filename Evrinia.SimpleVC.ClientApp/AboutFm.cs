#region

using System;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using Evrinia.K12EM.UICommon;

#endregion

namespace Evrinia.SimpleVC.ClientApp
{
    public partial class AboutFm : Form
    {
        public AboutFm()
        {
            InitializeComponent();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label's current text is read at click time, so this opens the address written by
            // AboutFm_Load, not the designer placeholder.
            System.Diagnostics.Process.Start(HomePageLink.Text);
        }

        private void AboutFm_Load(object sender, EventArgs e)
        {
            Text = "关于--" + EMCommon.Product.ProductName_VC4;
            ProductNameLab.Text = EMCommon.Product.ProductName_VC4;
            VersionLab.Text = "版本：" + EMClientApp.ClientAppInfo.ClientVersion;
            CopyrightInfoLab.Text = "版权所有：示例软件保留全部版权";
            SupportInfoTb.Text = "技术支持：010-0000-0000";
            HomePageLink.Text = "http://www.samplesoft.example";
            NowVCWSLab.Text = "当前服务器：" + EMClientApp.ClientBizLogic.ServiceUrl +
                              "("+ EMClientApp.ClientBizLogic.ServiceVertion +")";
        }
    }
}
