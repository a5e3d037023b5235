/*
 * A form with no controls beyond its designer setup; when it loads, it attaches a FormMemoryImpl
 * that is given the client configuration.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public partial class CommonLsnFixedEditFm : Form
    {
        public CommonLsnFixedEditFm()
        {
            InitializeComponent();
        }

        private void CommonLsnFixedEditFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }
    }
}
