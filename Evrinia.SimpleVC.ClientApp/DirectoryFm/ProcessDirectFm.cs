/*
 * Routes the two button-group items to their transaction codes through TransactionResponse. The
 * case labels must match the Items text added in the designer, and any other text does nothing.
 */
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 调课代课管理界面
    /// </summary>
    public partial class ProcessDirectFm : BaseDirectFm
    {
        public ProcessDirectFm()
        {
            InitializeComponent();
        }

        private void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            switch (e.Value)
            {
                case "调课":
                    TransactionResponse.Response(TransactionCodeTree.ProcessManage.ActExchangeMng);
                    break;
                case "代课":
                    TransactionResponse.Response(TransactionCodeTree.ProcessManage.TchReplaceMng);
                    break;
            }
        }
    }
}
