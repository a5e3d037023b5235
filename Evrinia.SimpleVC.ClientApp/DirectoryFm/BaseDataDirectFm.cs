/*
 * Routes each button of the form's two button groups to a transaction code. Both groups send their
 * clicks to the single ItemClick handler, which matches the clicked item's text and passes the
 * matching code to TransactionResponse.Response.
 */
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 基础数据维护界面
    /// </summary>
    public partial class BaseDataDirectFm : BaseDirectFm
    {
        /// <summary>
        /// 构造缺省实例。
        /// </summary>
        public BaseDataDirectFm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 功能组件点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemClick(object sender, TorsaRen.Extend.ControlEx.ButtonGroupEventArgs e)
        {
            // The case labels must match the item texts added in InitializeComponent character for
            // character. A renamed item, or one added without a case here, falls through the
            // switch and the click does nothing.
            switch (e.Value)
            {
                case "年级":
                    TransactionResponse.Response(TransactionCodeTree.BaseData.Grade);
                    break;
                case "班级":
                    TransactionResponse.Response(TransactionCodeTree.BaseData.Squde);
                    break;
                case "课程":
                    TransactionResponse.Response(TransactionCodeTree.BaseData.Course);
                    break;
                case "教师":
                    TransactionResponse.Response(TransactionCodeTree.BaseData.Teacher);
                    break;
                case "场地":
                    TransactionResponse.Response(TransactionCodeTree.BaseData.Classroom);
                    break;
                case "基础数据导出":
                    TransactionResponse.Response(TransactionCodeTree.BaseData.Export);
                    break;
                case "基础数据导入":
                    TransactionResponse.Response(TransactionCodeTree.BaseData.Import);
                    break;
            }
        }

 
    }
}
