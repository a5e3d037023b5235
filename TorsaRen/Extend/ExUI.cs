/*
 * Wraps MessageBox and a few common WinForms tasks so callers pass only what varies. ExUI fixes
 * the caption, buttons and icon for each kind of message. Its owner overloads are extension
 * methods that parent the box on a given window. ExWinFm adds several helpers: clicking only when
 * enabled, adding and removing tab pages only when needed, keeping one MDI child per form type, a
 * close that is deferred to the message loop, and a design-time test that walks up the parent
 * chain. Every member is static and keeps no state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 消息框
    /// </summary>
    public static class ExUI
    {
        public static void ShowInfo(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrInfo(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowErrInfo(this IWin32Window owner, string msg)
        {
            MessageBox.Show(owner, msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 是/否询问，是为true
        /// </summary>
        public static bool Confirm(string msg)
        {
            // Any result other than Yes counts as false, including closing the box.
            return MessageBox.Show(msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 是/否/取消询问，返回Yes、No或Cancel
        /// </summary>
        public static DialogResult ConfirmYesNoCancel(string msg)
        {
            return MessageBox.Show(msg, "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ConfirmYesNoCancel(this IWin32Window owner, string msg)
        {
            return MessageBox.Show(owner, msg, "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// 窗体与控件的常用操作
    /// </summary>
    public static class ExWinFm
    {
        /// <summary>
        /// 可用时执行点击
        /// </summary>
        public static void ControlClick(this ToolStripItem item)
        {
            // The click happens only while the item is Enabled, so shortcut handlers can route
            // here without checking the item's state again.
            if (item.Enabled) item.PerformClick();
        }

        public static void ControlClick(this Button button)
        {
            if (button.Enabled) button.PerformClick();
        }

        /// <summary>
        /// 不在时才加入
        /// </summary>
        public static void TryAdd(this TabControl tabControl, TabPage page)
        {
            // The Contains check makes repeated calls a no-op, and TryRemove below does the same
            // for pages that are absent.
            if (!tabControl.TabPages.Contains(page)) tabControl.TabPages.Add(page);
        }

        /// <summary>
        /// 在时才移除
        /// </summary>
        public static void TryRemove(this TabControl tabControl, TabPage page)
        {
            if (tabControl.TabPages.Contains(page)) tabControl.TabPages.Remove(page);
        }

        /// <summary>
        /// 每种类型只开一个MDI子窗体：已开的激活，没有时新建并显示
        /// </summary>
        public static T GetSinglerMdiChildFm<T>(this Form mdiParent) where T : Form, new()
        {
            // The type travels on as a Type and is created by Activator.CreateInstance, which is
            // why a public parameterless constructor is required.
            return (T)GetSinglerMdiChildFm(mdiParent, typeof(T), false);
        }

        /// <param name="reOpen">true时先关闭已开的，再新建</param>
        public static Form GetSinglerMdiChildFm(this Form mdiParent, Type formType, bool reOpen)
        {
            // MdiChildren returns an array, so closing children inside the loop does not disturb
            // the enumeration. With reOpen, every open child of the type is closed and none is
            // returned. Otherwise the first match is restored if minimized, activated and
            // returned.
            foreach (Form child in mdiParent.MdiChildren)
            {
                if (child.GetType() != formType) continue;
                if (reOpen)
                {
                    child.Close();
                    continue;
                }
                if (child.WindowState == FormWindowState.Minimized) child.WindowState = FormWindowState.Normal;
                child.Activate();
                return child;
            }
            // This point is reached when no child of the type was open, or when reOpen closed all
            // of them.
            var fm = (Form)Activator.CreateInstance(formType);
            fm.MdiParent = mdiParent;
            fm.Show();
            return fm;
        }

        /// <summary>
        /// 关闭窗体；在Load中调用也安全（消息循环中再关闭）
        /// </summary>
        public static void FormClose(this Form form)
        {
            // Once a handle exists, BeginInvoke posts Close to the message loop, so a call from
            // Load runs after that handler returns. Without a handle BeginInvoke cannot be used,
            // so the form closes directly.
            if (form.IsHandleCreated)
                form.BeginInvoke(new MethodInvoker(form.Close));
            else
                form.Close();
        }

        /// <summary>
        /// 控件或其上级处于设计器中
        /// </summary>
        public static bool DesignMode(this Control control)
        {
            // UsageMode catches design time even before a Site is assigned, for example inside a
            // constructor. The loop catches controls whose own site is null but whose ancestor is
            // being designed.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return true;
            for (Control c = control; c != null; c = c.Parent)
                if (c.Site != null && c.Site.DesignMode) return true;
            return false;
        }
    }
}
