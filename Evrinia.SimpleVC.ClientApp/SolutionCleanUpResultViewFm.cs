/*
 * A dialog that lists the messages returned by a solution cleanup. The caller sets Values before
 * ShowDialog, and the Load handler copies them into the list box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp
{
    public partial class SolutionCleanUpResultViewFm : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SolutionCleanUpResultViewFm()
        {
            InitializeComponent();
        }

        IList<string> _Values = null;

        /// <summary>
        /// 清理结果项
        /// </summary>
        public IList<string> Values
        {
            get { return _Values; }
            set { _Values = value; }
        }

        private void SolutionCleanUpResultViewFm_Load(object sender, EventArgs e)
        {
            // Values must be set before the form loads, because the items are added only here.
            CleanUpResultItemListBox.Items.AddRange(ExIList.ToArray(Values));
        }
    }
}
