/*
 * A dialog for managing scheduling solutions. On load it queries every solution, binds them to the
 * grid, and preselects the one passed in Value. The toolbar handlers call SolutionMng to add,
 * edit, delete, clean up or hand over the current row, then update the binding. SetControlEnabled
 * enables these actions only when exactly one row is selected. On closing, Value is set to the
 * current row for OK and to null otherwise, so the caller reads Value after ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TorsaRen;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using Evrinia.SimpleVC.Model;

using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;

namespace Evrinia.SimpleVC.ClientApp
{
    public partial class SolutionMngFm : Form
    {
        /// <summary>
        /// Created in the Load handler; every other handler reads Bind.Current through it.
        /// </summary>
        IGridViewBind<EnVCSolution> Bind;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SolutionMngFm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Serves as input (the solution to preselect) and as output (the solution chosen on OK).
        /// </summary>
        EnVCSolution _Value = null;

        /// <summary>
        /// 在 模态对话框 中, 返回实体对象
        /// </summary>
        public EnVCSolution Value
        {
            get { return _Value; }
            set { _Value = value; }
        }


        private void SolutionMngFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<EnVCSolution>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);

            new FormMemoryImpl(this, EMClientApp.ClientConfig);

            IList<EnVCSolution> list = VCApp.BizLogic.SolutionMng.QuerySolution((WhereList)null);
            // The second argument is built from the customer name plus a fixed suffix; for
            // customer "X" it is "X_排课方案".
            Bind.Binding(list, VCApp.BizLogic.LoginInfo.User.CustomerName + "_排课方案");

            if (Value != null)
            {
                // The match is by AutoId, not by reference, because the list is a fresh query and
                // does not hold the caller's object.
                foreach (EnVCSolution solution in Bind.DataSource)
                {
                    if (solution.AutoId == Value.AutoId)
                    {
                        Bind.Current = solution;
                        return;
                    }
                }
            }

            SetControlEnabled();
        }

        protected void SetControlEnabled()
        {
            // Open, edit, delete, hand over and clean up all act on Bind.Current, so each one
            // needs a single selected row.
            bool enabled = Bind.IsOnlyOneSelect;
            OpenBtn.Enabled = enabled;
            EditTs.Enabled = enabled;
            DeleteTs.Enabled = enabled;
            DeliverTs.Enabled = enabled;
            CleanUpTs.Enabled = enabled;
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            // Clicking Open closes the form with DialogResult.OK, so a double-click opens the
            // selected solution.
            if (OpenBtn.Enabled) ExWinFm.ControlClick(OpenBtn);
        }

        private void SolutionMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // OK comes from OpenBtn; CancelBtn and other closes give null.
                Value = Bind.Current;
            }
            else
            {
                Value = null;
            }
        }

        private void AddTs_Click(object sender, EventArgs e)
        {
            SolutionEditFm fm = new SolutionEditFm();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                // A null Value in the result means failure, and Text carries the message.
                ValueText<EnVCSolution> rp = VCApp.BizLogic.SolutionMng.AddSolution(fm.Value);
                if (rp.Value == null)
                {
                    ExUI.ShowErrInfo("新建排课方案失败, 信息: " + rp.Text);
                }
                else
                {
                    Bind.Add(rp.Value);
                    SetControlEnabled();
                }
            }
        }

        private void EditTs_Click(object sender, EventArgs e)
        {
            SolutionEditFm fm = new SolutionEditFm();
            // The edit form works on a clone, so cancelling or a failed save leaves the bound
            // object unchanged; on success the edited copy replaces it.
            fm.Value = Bind.Current.Clone();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                ValueText<bool> rp = VCApp.BizLogic.SolutionMng.ModifySolution_Schedule(fm.Value);
                if (rp.Value)
                {
                    Bind.Current = fm.Value;
                    Bind.Refresh();
                }
                else
                {
                    ExUI.ShowErrInfo("修改排课方案属性失败, 信息: " + rp.Text);
                }
            }
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            EnVCSolution solution = Bind.Current;

            // When the target is the solution now open, the prompt calls it the current solution
            // instead of using its name.
            if (ExUI.Confirm("试图删除排课方案 " + ((VCApp.BizLogic.NowSolution != null && VCApp.BizLogic.NowSolution.AutoId == solution.AutoId) ? "当前排课方案" : solution.Name) + " ，系统要求确认"))
            {
                // The open solution is closed before it is deleted.
                if (VCApp.BizLogic.NowSolution != null && VCApp.BizLogic.NowSolution.AutoId == solution.AutoId)
                    VCApp.BizLogic.CloseSolution();

                ValueText<bool> rp = VCApp.BizLogic.SolutionMng.DeleteSolution(solution);
                if (rp.Value)
                {
                    ExUI.ShowInfo("排课方案 " + solution.Name + " 删除成功");

                    Bind.Remove();
                    Bind.Refresh();
                    SetControlEnabled();
                }
                else
                {
                    ExUI.ShowInfo("排课方案 " + solution.Name + " 删除失败，信息：" + rp.Text);
                }
            }
        }

        private void CleanUpTs_Click(object sender, EventArgs e)
        {
            EnVCSolution solution = Bind.Current;
            // True when the solution being cleaned is the one now open; it is reopened after a
            // successful cleanup.
            bool needOpenAfterClean = VCApp.BizLogic.NowSolution != null && VCApp.BizLogic.NowSolution.AutoId == solution.AutoId;

            // Unsaved edits to the open solution would be lost, so the user must confirm, and the
            // solution is then closed; declining cancels the cleanup.
            if (needOpenAfterClean && VCApp.BizLogic.Engine.IsModified)
            {
                if (ExUI.Confirm("当前课表已修改且未保存，执行清理操作将丢失改动内容，是否继续？"))
                    VCApp.BizLogic.CloseSolution();
                else
                    return;
            }


            IList<string> txts = VCApp.BizLogic.SolutionMng.CleanUpSolution(solution);
            // A null result means failure and skips the reopen; an empty list means no errors;
            // otherwise the messages are shown in the result dialog.
            if (txts == null)
                ExUI.ShowInfo("清理排课方案 " + solution.Name + " 失败");
            else
            {
                if (txts.Count == 0)
                    ExUI.ShowInfo("清理排课方案 " + solution.Name + " 成功, 未发现错误");
                else
                {
                    SolutionCleanUpResultViewFm fm = new SolutionCleanUpResultViewFm();
                    fm.Text = "清理排课方案 " + solution.Name + " 错误与修复信息";
                    fm.Values = txts;
                    fm.ShowDialog();
                }

                if (needOpenAfterClean)
                    VCApp.BizLogic.OpenSolution(solution);
            }
        }

        private void DeliverTs_Click(object sender, EventArgs e)
        {
            EnVCSolution solution = Bind.Current;

            DeliverSolutionFm fm = new DeliverSolutionFm();
            fm.Value = solution;
            if (fm.ShowDialog() == DialogResult.OK)
            {
                // After a successful handover the solution is dropped from this list.
                Bind.Remove();
                Bind.Refresh();
                SetControlEnabled();
            }
        }
    }
}
