/*
 * Dialog that collects a name for a saved copy of the solution and whether to open it afterwards;
 * callers read SolutionName and OpenIt once it closes.
 */
using System;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 方案另存为：输入新方案的名称，可选另存后打开
    /// </summary>
    public partial class SolutionNameInputFm : Form
    {
        public SolutionNameInputFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 新方案的名称
        /// </summary>
        public string SolutionName
        {
            get { return NameTb.Text.Trim(); }
            set { NameTb.Text = value; }
        }

        /// <summary>
        /// 另存后打开新方案
        /// </summary>
        public bool OpenIt
        {
            get { return OpenItCb.Checked; }
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            // SolutionName trims, so a name made only of spaces keeps OK disabled.
            OkBtn.Enabled = SolutionName.Length > 0;
        }
    }
}
