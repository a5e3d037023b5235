/*
 * Base for navigation forms: holds a name-to-form-type map and a close button. DefItemClick opens
 * the mapped type through the MDI parent, or through this form when it has no parent. Names
 * missing from FormMap are ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 功能导航界面的基类：以MDI子窗体显示，按名称打开对应的功能界面
    /// </summary>
    public partial class BaseDirectFm : Form
    {
        public BaseDirectFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 功能名称到界面类型的对照
        /// </summary>
        protected IDictionary<string, Type> FormMap { get; } = new Dictionary<string, Type>();

        /// <summary>
        /// 打开功能名称对应的界面，同类界面只开一个
        /// </summary>
        protected void DefItemClick(string appName)
        {
            Type formType;
            if (FormMap.TryGetValue(appName, out formType))
                (MdiParent ?? this).GetSinglerMdiChildFm(formType, false);
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
