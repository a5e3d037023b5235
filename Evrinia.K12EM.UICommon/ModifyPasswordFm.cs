/*
 * Password change dialog whose check runs in FormClosing. The OK button's DialogResult starts the
 * close, and the handler cancels it to keep the dialog open on a mismatch or a server refusal.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// 修改当前用户的登录口令；原口令不对时服务器拒绝并给出原因
    /// </summary>
    public partial class ModifyPasswordFm : Form
    {
        public ModifyPasswordFm()
        {
            InitializeComponent();
        }

        private void ModifyPasswordFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and the close box skip all checks.
            if (DialogResult != DialogResult.OK) return;
            // This is an exact comparison with no trimming, so "abc" and "abc " count as
            // different.
            if (NewPasswordTb.Text != ConfirmTb.Text)
            {
                ExUI.ShowErrInfo("两次输入的新口令不一致");
                ConfirmTb.SelectAll();
                ConfirmTb.Focus();
                e.Cancel = true;
                return;
            }
            // Needs ClientBizLogic to be set by a successful login first.
            ValueText<bool> rp = EMClientApp.ClientBizLogic.ModifyUserPassword(OldPasswordTb.Text, NewPasswordTb.Text);
            if (rp.Value)
                ExUI.ShowInfo("口令修改成功");
            else
            {
                ExUI.ShowErrInfo("口令修改失败, 信息: " + rp.Text);
                OldPasswordTb.SelectAll();
                OldPasswordTb.Focus();
                // Keeps the dialog open with the old password selected for re-entry.
                e.Cancel = true;
            }
        }
    }
}
