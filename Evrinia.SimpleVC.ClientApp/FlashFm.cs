/*
 * Splash form that puts the product name into its large label during construction.
 */
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 程序启动时的闪屏
    /// </summary>
    public partial class FlashFm : Form
    {
        public FlashFm()
        {
            InitializeComponent();
            ProductLabel.Text = Evrinia.K12EM.Model.EMCommon.Product.ProductName_VC4;
        }
    }
}
