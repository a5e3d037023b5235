/*
 * Lets tests drive modal WinForms dialogs the way a user would. Answer runs a blocking action
 * while a UI timer hands the top-most open form to each step in turn. On and Box build steps that
 * act only on the form they expect; Set and Ok are small helpers for use inside those steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace SimpleVC.Tests
{
    /// <summary>
    /// 如用户那样依次应答一个动作弹出的窗体
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// 运行action，其间依次应答弹出的窗体(step对不是它要的顶层窗体返回null)；10秒未答完则关掉顶层窗体，测试失败
        /// </summary>
        public static void Answer(Action action, params Func<Form, Action>[] steps)
        {
            int i = 0, ticks = 0;
            bool busy = false;
            // A WinForms timer ticks on the UI thread inside the modal loop that action starts, so
            // steps can run while ShowDialog blocks.
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // busy keeps a second step from starting before the step already queued has run.
                if (busy || i >= steps.Length || Application.OpenForms.Count == 0) return;
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                // 500 ticks of 20 ms make the 10 seconds; closing the top form ends its modal loop
                // so action can return and the final assert fails.
                if (++ticks > 500) { top.Close(); return; }
                Action act = steps[i](top);
                if (act == null) return;
                busy = true;
                // busy is cleared and i advanced before act runs, because act may open a nested
                // modal form that the next step has to answer while act is still blocked.
                top.BeginInvoke((Action)(() => { busy = false; i++; act(); }));
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            Assert.Equal(steps.Length, i);
        }

        public static Func<Form, Action> On<T>(Action<T> act) where T : Form => f => f is T ? () => act((T)f) : (Action)null;

        /// <summary>
        /// 消息框：记下其标题，以answer作答
        /// </summary>
        public static Func<Form, Action> Box(List<string> boxes, DialogResult answer = DialogResult.OK) =>
            f => f.GetType().Name == "MessageBoxForm" ? () => { boxes.Add(f.Text); f.DialogResult = answer; } : (Action)null;

        public static void Set(Form fm, string name, string text) => fm.Controls.Find(name, true)[0].Text = text;

        public static void Ok(Form fm) => fm.DialogResult = DialogResult.OK;
    }
}
