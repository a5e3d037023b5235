/*
 * Edits whether one scheduling solution is published on the web and under which key. Load copies
 * Value's name, flag and key into the controls. Closing with OK writes the controls back to Value
 * and saves through the solution manager, and the close is cancelled when the save reports
 * failure.
 */
using System;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ExportMng
{
    /// <summary>
    /// 排课方案的网上发布设置：是否发布、发布的访问键；确定时即保存，成功才关闭
    /// </summary>
    public partial class WebPublishEditFm : Form
    {
        public WebPublishEditFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 发布的排课方案
        /// </summary>
        public EnVCSolution Value { get; set; }

        private void WebPublishEditFm_Load(object sender, EventArgs e)
        {
            SolutionLab.Text = Value.Name;
            IsPublishedCb.Checked = Value.IsPublished;
            PublishKeyTb.Text = Value.PublishKey;
            // Called directly so that the key box's enabled state matches the loaded flag, even if
            // setting Checked raised no change event.
            IsPublishedCb_CheckedChanged(null, null);
        }

        private void IsPublishedCb_CheckedChanged(object sender, EventArgs e)
        {
            PublishKeyTb.Enabled = IsPublishedCb.Checked;
        }

        private void WebPublishEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            Value.IsPublished = IsPublishedCb.Checked;
            Value.PublishKey = PublishKeyTb.Text.Trim();
            ValueText<bool> rp = VCApp.BizLogic.SolutionMng.ModifySolution_WebPublish(Value);
            if (!rp.Value)
            {
                ExUI.ShowErrInfo("课表发布失败, 信息: " + rp.Text);
                e.Cancel = true;
            }
        }
    }
}
