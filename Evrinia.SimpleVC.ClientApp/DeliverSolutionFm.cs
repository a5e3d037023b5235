/*
 * Hands an existing timetable solution to another user identified by login name. The login box is
 * checked live against user names, and OK stays disabled until a name is found. The transfer
 * itself runs while the form is closing, and a failure keeps the form open.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 把排课方案转交给另一用户（按登录名）；确定时即转交，成功才关闭
    /// </summary>
    public partial class DeliverSolutionFm : Form
    {
        public DeliverSolutionFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要转交的排课方案
        /// </summary>
        public EnVCSolution Value { get; set; }

        private void DeliverSolutionFm_Load(object sender, EventArgs e)
        {
            // Value must be assigned before the form loads, because its Name is read here.
            SolutionLab.Text = Value.Name;
            // Runs the text check once at load, so an empty box leaves the label blank and OK
            // disabled.
            LoginIdTb_TextChanged(null, null);
        }

        private void LoginIdTb_TextChanged(object sender, EventArgs e)
        {
            // 按登录名补全姓名，找不到的登录名不能转交
            string loginId = LoginIdTb.Text.Trim();
            string name = loginId.Length == 0 ? null : VCApp.BizLogic.GetUserName(loginId);
            // Empty input shows nothing. A login with no user name shows "无此用户". Either way OK is
            // disabled.
            UserNameLab.Text = name ?? (loginId.Length == 0 ? "" : "无此用户");
            OkBtn.Enabled = name != null;
        }

        private void DeliverSolutionFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            ValueText<bool> rp = VCApp.BizLogic.SolutionMng.DeliverSolution(Value, LoginIdTb.Text.Trim());
            if (!rp.Value)
            {
                ExUI.ShowErrInfo("转交排课方案失败, 信息: " + rp.Text);
                // Cancelling the close keeps the dialog open with its input, so the user can
                // correct it and try again.
                e.Cancel = true;
            }
        }
    }
}
