/*
 * Dialog that submits a request to change the current user's name and customer name. Load fills
 * the fields from the logged-in user, and FormClosing sends the request when OK is pressed.
 * ClientBizLogic.User is never changed here, so the display keeps the old values until the server
 * applies the change.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// 申请修改当前用户的注册信息，服务器端审核通过后生效
    /// </summary>
    public partial class ModifyUserInfoFm : Form
    {
        public ModifyUserInfoFm()
        {
            InitializeComponent();
        }

        private void ModifyUserInfoFm_Load(object sender, EventArgs e)
        {
            // The User property is undefined before login, so this form may open only after
            // LoginFm succeeds.
            EnEMUser user = EMClientApp.ClientBizLogic.User;
            LoginIdLab.Text = user.LoginId;
            NameTb.Text = user.Name;
            CustomerNameTb.Text = user.CustomerName;
        }

        private void ModifyUserInfoFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            // Values are trimmed, and the account is identified by AutoId rather than LoginId.
            EnEMUserInfoModifyRequest request = new EnEMUserInfoModifyRequest()
            {
                UserId = EMClientApp.ClientBizLogic.User.AutoId,
                Name = NameTb.Text.Trim(),
                CustomerName = CustomerNameTb.Text.Trim(),
            };
            ValueText<bool> rp = EMClientApp.ClientBizLogic.AddUserInfoModifyRequest(request);
            if (rp.Value)
                ExUI.ShowInfo("修改申请已提交，审核通过后生效");
            else
            {
                ExUI.ShowErrInfo("提交修改申请失败, 信息: " + rp.Text);
                // On failure the dialog stays open so the user can retry or cancel.
                e.Cancel = true;
            }
        }
    }
}
