/*
 * An empty user control whose constructor only runs the designer layout.
 */
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp.ProcessMng
{
    public partial class ActExchangeGrid : UserControl
    {
        public ActExchangeGrid()
        {
            InitializeComponent();
        }
    }
}
