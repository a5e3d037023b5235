/*
 * Runs Engine.Schedule with SchedulePara on a background thread and shows its text events in a log
 * box. The form closes with OK when the run succeeds and Cancel when it throws. For the length of
 * the run, the app-wide UI module is swapped for a wrapper that sends engine messages to the UI
 * thread, and the original module is restored in Finish. While Running is true, closing the form
 * only requests a stop through SchedulePara.EndSchedule.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 排课与优化：在后台线程执行Engine.Schedule，显示其进度，完成后返回OK
    /// </summary>
    public partial class ScheduleFm : Form
    {
        public ScheduleFm()
        {
            InitializeComponent();
        }

        public VcSchedulePara SchedulePara { get; set; }

        bool Running;

        private void ScheduleFm_Shown(object sender, EventArgs e)
        {
            Text = SchedulePara.OnlyPerfect ? "课表优化" : "排课";
            // BeginInvoke queues the text without blocking the scheduling thread.
            SchedulePara.ScheduleEvent = (s, a) => BeginInvoke(new Action<string>(ShowInfo), a.Value);
            // 排课期间，引擎发出的界面消息转到界面线程处理
            IUIModule ui = VCApp.BizLogic.UI;
            // The original module is kept in ui and restored in Finish, including after an
            // exception.
            VCApp.BizLogic.UI = new UIThreadModule(this, ui);
            Running = true;
            new Thread(() =>
            {
                Exception err = null;
                try { VCApp.BizLogic.Engine.Schedule(SchedulePara); }
                catch (Exception x) { err = x; }
                // Finish runs on the UI thread, because it touches controls and DialogResult.
                BeginInvoke(new Action(() => Finish(ui, err)));
            }) { IsBackground = true }.Start();
        }

        private void ShowInfo(string text)
        {
            InfoTb.AppendText(text + "\r\n");
        }

        private void Finish(IUIModule ui, Exception err)
        {
            VCApp.BizLogic.UI = ui;
            Running = false;
            if (err != null)
                ExUI.ShowErrInfo("排课出错, 信息: " + err.Message);
            // Setting DialogResult closes the modal form. Running is already false by then, so
            // FormClosing lets it close.
            DialogResult = err == null ? DialogResult.OK : DialogResult.Cancel;
        }

        private void StopBtn_Click(object sender, EventArgs e)
        {
            // Sets the flag on the same parameter object the running Schedule call was given. The
            // form stays open until Finish.
            SchedulePara.EndSchedule = true;
            StopBtn.Enabled = false;
            ShowInfo("正在停止...");
        }

        private void ScheduleFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 排课结束前不关闭，改为请求停止
            if (Running)
            {
                e.Cancel = true;
                // Repeated close attempts request the stop only once, because StopBtn is disabled
                // after the first.
                if (StopBtn.Enabled) StopBtn_Click(null, null);
            }
        }

        /// <summary>
        /// 在owner的线程上转发界面消息
        /// </summary>
        class UIThreadModule : IUIModule
        {
            readonly Control Owner;
            readonly IUIModule Target;

            public UIThreadModule(Control owner, IUIModule target)
            {
                Owner = owner;
                Target = target;
            }

            public void UIMessageHandler(Message_UI message, object data)
            {
                if (Target == null) return;
                // Invoke is synchronous, so the scheduling thread waits until the message has been
                // handled on the owner's thread.
                if (Owner.InvokeRequired)
                    Owner.Invoke(new Action(() => Target.UIMessageHandler(message, data)));
                else
                    Target.UIMessageHandler(message, data);
            }
        }
    }
}
