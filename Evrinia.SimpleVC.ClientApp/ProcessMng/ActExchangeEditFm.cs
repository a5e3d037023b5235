/*
 * Form that holds a teacher set by the caller through Teacher. Its load handler is empty, so it
 * shows only what its designer layout creates.
 */
using System;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ProcessMng
{
    /// <summary>
    /// act 教师代行设置界面
    /// </summary>
    public partial class ActExchangeEditFm : Form
    {
        public ActExchangeEditFm()
        {
            InitializeComponent();
        }

        private void ActExchangeEditFm_Load(object sender, EventArgs e)
        {

        }

        private EnVCTeacher teacher;

        /// <summary>
        /// 指定教师
        /// </summary>
        public EnVCTeacher Teacher
        {
            get { return teacher; }
            set { teacher = value; }
        }
    }
}
