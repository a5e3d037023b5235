/*
 * Routes the five system-setting buttons to their transaction codes through
 * TransactionResponse.Response. Each case label must equal, character for character, the text
 * added to SystemButtonGroup.Items. Text that matches no case is ignored.
 */
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 系统设置界面
    /// </summary>
    public partial class SystemMngDirectFm : BaseDirectFm
    {
        public SystemMngDirectFm()
        {
            InitializeComponent();
        }

        private void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            switch (e.Value)
            {
                case "查看注册信息":
                    TransactionResponse.Response(TransactionCodeTree.System.UserInfo);
                    break;
                case "修改注册信息":
                    TransactionResponse.Response(TransactionCodeTree.System.ModifyUserInfo);
                    break;
                case "修改口令":
                    TransactionResponse.Response(TransactionCodeTree.System.ModifyPassword);
                    break;
                case "显示与操作习惯配置":
                    TransactionResponse.Response(TransactionCodeTree.System.ViewConfig);
                    break;
                case "配色":
                    TransactionResponse.Response(TransactionCodeTree.System.ColorConfig);
                    break;
            }
        }
    }
}
