/*
 * Main MDI window of the timetabling client. On load it shows a splash form, initialises the
 * shared client app and logs in, then sets up the VCApp services, the three grid binders and the
 * function tree, and can reopen the last solution. It then registers itself as VCApp.BizLogic.UI,
 * so later changes arrive through UIMessageHandler. Each message refreshes the group and member
 * lists, the pending-task grid, the title, the open schedule windows and the floating window, and
 * then re-runs SetControlEnabled. Schedule windows are opened through OpenScheduleFm and listed in
 * the Windows menu until they close. Closing the form stores the open solution id and logs out,
 * and WndProc first offers to save an unsaved schedule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;

using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

using Evrinia.SimpleVC.ClientApp.DirectoryFm;
using Evrinia.SimpleVC.ClientApp.ScheduleV1;
using Evrinia.SimpleVC.Drawing;

using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.Framework;

namespace Evrinia.SimpleVC.ClientApp
{
    public partial class MainFm : Form, IUIModule
    {
        /// <summary>
        /// Binder for the upper grid on the 课表 tab. Its Current row decides what MemberGridBind is
        /// bound to.
        /// </summary>
        private IGridViewBind<ViewEntity> GroupGridBind;
        /// <summary>
        /// Binder for the lower grid. It is filled from Engine.ListMember for the selected group,
        /// and its Current value is the entity that OpenMMItem_Click opens from the list tab.
        /// </summary>
        private IGridViewBind<ViewEntity> MemberGridBind;
        /// <summary>
        /// Binder for the 待处理任务 grid. Its rows are rebuilt from the engine's failure lists by
        /// RefreshFailActBind.
        /// </summary>
        private IGridViewBind<ViewFailLsnAct> FailActBind;

        /// <summary>
        /// The grid binders are created in MainFm_Load rather than here, because they need
        /// VCApp.UserConfig, which only exists after login.
        /// </summary>
        public MainFm()
        {
            InitializeComponent();
        }

        #region MainFmLoad
        /// <summary>
        /// The order of steps matters here. ClientAppInit and Login must succeed before
        /// VCApp.BizLogic exists, and the user config, view style, binders, MainDirectFm and the UI
        /// callback all depend on it.
        /// </summary>
        private void MainFm_Load(object sender, EventArgs e)
        {
            FlashFm flashFm = new FlashFm();
            flashFm.Show();
            // Pumps messages once so the splash form can paint before the blocking initialisation
            // call runs.
            Application.DoEvents();

            // Registers this form and the product identity with the shared client app before
            // ClientAppInit runs.
            EMClientApp.MainFm = this;
            EMClientApp.ProductInfo_ProductName = Evrinia.K12EM.Model.EMCommon.Product.ProductName_VC4;
            EMClientApp.ClientAppInfo.ProductId = "VC4";
            EMClientApp.HasSln = true;
            EMClientApp.GetClientBizLogic = new dlgGetClientBizLogic(VCApp.GetClientBizLogic);
            EMClientApp.ClientAppInit("VC4", "VCWSUrl", "SimpleVC", VCApp.DefaultVC4WSUrl);
            flashFm.Close();

            // When login fails, the form closes and returns before VCApp.BizLogic is assigned.
            // MainFm_FormClosing and WndProc both test VCApp.BizLogic for null, which covers this
            // path.
            if (!EMClientApp.Login())
            {
                this.FormClose();
                return;
            }

            VCApp.BizLogic = EMClientApp.ClientBizLogic as IVCClientBizLogic;
            VCApp.BindToExcel = new TorsaRen.BindToExcel_Aspose.BindToExcelImpl();
            VCApp.ExcelImportExport = new TorsaRen.ExcelImportExportImpl_Aspose.ExcelImportExportImpl();
            VCApp.UserConfig = VCApp.BizLogic.GetUserConfig();
            VCApp.UserWhereRem = VCApp.BizLogic.GetUserWhereRem();
            // ViewStyleMng is built from the user config read on the line above, so these two
            // lines must stay in this order.
            VCApp.ViewStyle = new ViewStyleMng(VCApp.UserConfig);

            // Each binder wraps its grid together with the user config and the Excel binder
            // created above.
            GroupGridBind = new GridViewBind<ViewEntity>(GroupGrid, VCApp.UserConfig, VCApp.BindToExcel);
            MemberGridBind = new GridViewBind<ViewEntity>(MemberGrid, VCApp.UserConfig, VCApp.BindToExcel);
            FailActBind = new GridViewBind<ViewFailLsnAct>(FailActGrid, VCApp.UserConfig, VCApp.BindToExcel);

            // Keeps the single MainDirectFm child so that solution changes can call
            // OnNowSolutionChanged on it.
            MainDirectFm = this.GetSinglerMdiChildFm<MainDirectFm>();
            // Publishes OpenScheduleFm through VCApp, so any code that holds VCApp can open or
            // activate a schedule window without a reference to this form.
            VCApp.OpenScheduleFm = new EventHandler<TorsaRen.Extend.EventArgs<ISlnEntity>>(OpenScheduleFm);
            // From here on, the business logic reports changes to UIMessageHandler on this form.
            VCApp.BizLogic.UI = this;

            // With a debugger attached, the window uses a fixed 1024x768 size instead of being
            // maximised.
            if (ExDbg.IsAttached)
            {
                Width = 1024;
                Height = 768;
            }
            else
                WindowState = FormWindowState.Maximized;    // 全屏

            // The tree is built only once. RefreshTransactionTree later changes only the node
            // colours.
            BuildTransactionTree();
            // Called with a null sender, so SetControlEnabled is skipped and only the status hint
            // is set.
            MainTab_SelectedIndexChanged(null, null);
            Application.DoEvents();

            // 自动打开上次的方案
            EnVCSolution solution = null;
            // LastSlnId defaults to -1 and only positive ids are looked up. MainFm_FormClosing
            // writes 0 when no solution is open, so both 0 and -1 mean nothing is reopened.
            if (EMClientApp.IsAutoOpenSln)
            {
                long lastSlnId = VCApp.UserConfig.ReadInt64("AppConfig", "LastSlnId", -1L);
                if (lastSlnId > 0)
                    solution = VCApp.BizLogic.SolutionMng.GetSolution(lastSlnId);
            }
            // If no solution was found, or OpenSolution reports false, the no-solution state is
            // set up directly: menu enablement, MainDirectFm and the tree colours.
            if (solution == null || !VCApp.BizLogic.OpenSolution(solution).Value)
            {
                SetControlEnabled();
                MainDirectFm.OnNowSolutionChanged();
                RefreshTransactionTree();
            }
        }
        #endregion

        #region MainFmClose
        /// <summary>
        /// Stores the open solution's AutoId, or 0 when none is open, for the auto-open step in
        /// MainFm_Load, then logs out. Both steps are skipped when login never produced the
        /// business logic.
        /// </summary>
        private void MainFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (VCApp.BizLogic != null)
                VCApp.UserConfig.WriteInt64("AppConfig", "LastSlnId", VCApp.BizLogic.NowSolution == null ? 0 : VCApp.BizLogic.NowSolution.AutoId);
            if (EMClientApp.ClientBizLogic != null)
            {
                EMClientApp.ClientBizLogic.Logout();
            }
        }
        #endregion

        #region ExitMMItem_Click
        /// <summary>
        /// Form.Close sends WM_CLOSE, so the unsaved-schedule prompt in WndProc also applies to
        /// this menu item.
        /// </summary>
        private void ExitMMItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Width of the client area to the right of the left panel's splitter. For example, a
        /// client width of 1016 with the splitter at 248 and width 3 gives 1016 - 248 - 3 = 765.
        /// </summary>
        public int ClientRectangleWidth()
        {
            return this.ClientRectangle.Width - splitter1.Left - splitter1.Width;
        }

        #region MainDirectFm
        /// <summary>
        /// Assigned once in MainFm_Load. It is told about solution changes in MainFm_Load and in
        /// the SolutionChanged branch.
        /// </summary>
        private MainDirectFm MainDirectFm
        {
            get { return _MainDirectFm; }
            set { _MainDirectFm = value; }
        }
        private MainDirectFm _MainDirectFm;
        #endregion

        #region TopFm
        /// <summary>
        /// The floating schedule window. It has no Windows menu entry, so it is closed and
        /// refreshed through this field. A disposed instance is replaced the next time it is shown.
        /// </summary>
        private TopmostScheduleViewFm TopFm
        {
            get { return _TopFm; }
            set { _TopFm = value; }
        }
        private TopmostScheduleViewFm _TopFm;
        #endregion

        #region OpenBaseDataFm
        private void BaseDataMMItem_Click(object sender, EventArgs e)
        {
            this.GetSinglerMdiChildFm(typeof(BaseDataDirectFm), false);
        }
        #endregion

        #region OpenLessonDataFm
        private void LessonMMItem_Click(object sender, EventArgs e)
        {
            this.GetSinglerMdiChildFm(typeof(LessonDirectFm), false);
        }
        #endregion

        #region OpenRuleDataFm
        private void RuleMMItem_Click(object sender, EventArgs e)
        {
            this.GetSinglerMdiChildFm(typeof(RuleDirectFm), false);
        }
        #endregion

        #region HomeTs
        private void HomeTs_Click(object sender, EventArgs e)
        {
            this.GetSinglerMdiChildFm<MainDirectFm>();
        }
        #endregion

        #region OpenSlnFm
        /// <summary>
        /// Uses the same transaction code that the function tree passes to
        /// TransactionResponse.Response, so the menu and the tree run one implementation.
        /// </summary>
        private void OpenSolutionMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.VCSolution.Open);
        }
        #endregion

        #region CloseSlnFm
        private void CloseSolutionMMItem_Click(object sender, EventArgs e)
        {
            // Yes saves and then closes, No closes without saving, and Cancel, or a failed save,
            // leaves the solution open.
            if (VCApp.BizLogic.Engine.IsModified)
            {
                DialogResult result = ExUI.ConfirmYesNoCancel("方案 " + VCApp.BizLogic.NowSolution.Name + " 的课表已经改变，是否保存？");
                if (result == DialogResult.Yes)
                {
                    if (!TransactionResponse.SaveSchedule())
                        return;
                }
                else if (result == DialogResult.Cancel)
                    return;
            }
            VCApp.BizLogic.CloseSolution();
        }
        #endregion

        #region SETControlEnabled
        /// <summary>
        /// Recomputes every menu and toolbar Enabled state from the open solution, the engine's
        /// modified flag, the grid selections, the active child and the Windows menu entries. It
        /// runs after each UI message and on selection, activation and close events. It reads the
        /// binders and VCApp.BizLogic, so it must not run before MainFm_Load has set them.
        /// </summary>
        private void SetControlEnabled()
        {
            bool hasSolution = VCApp.BizLogic.NowSolution != null;
            IScheduleFm activeChildFm = ActiveMdiChild as IScheduleFm;

            CloseSolutionMMItem.Enabled = hasSolution;
            PrintMMItem.Enabled = hasSolution;
            PrintPreviewMMItem.Enabled = hasSolution;
            PrintSomeMMItem.Enabled = hasSolution;
            ScheduleMM.Enabled = hasSolution;
            // Open is enabled when either grid has a current row, whichever tab is shown.
            // OpenMMItem_Click then uses only the grid on the selected tab.
            OpenMMItem.Enabled = hasSolution && (MemberGridBind.Current != null || FailActBind.Current != null);
            // Save and Cancel both require unsaved engine changes. WndProc uses SaveAllTs.Enabled,
            // which is copied from this value, as its test for a modified schedule.
            SaveMMItem.Enabled = hasSolution && VCApp.BizLogic.Engine.IsModified;
            CancelMMItem.Enabled = SaveMMItem.Enabled;
            // The IsDisposed check matters because this method also runs from the FormClosed
            // handler of a schedule window.
            CloseMMItem.Enabled = hasSolution && activeChildFm != null && !(activeChildFm as Form).IsDisposed;
            LockLsnActManageMMItem.Enabled = hasSolution;
            ScheduleEditMM.Enabled = hasSolution;
            ScheduleMMItem.Enabled = hasSolution;
            PerfectMMItem.Enabled = hasSolution;
            ScheduleSomeMMItem.Enabled = hasSolution;
            PerfectSomeMMItem.Enabled = hasSolution;
            SolutionMM.Enabled = hasSolution;
            SlnSaveAsMMItem.Enabled = hasSolution;
            BaseDataMMItem.Enabled = hasSolution;
            LessonMMItem.Enabled = hasSolution;
            RuleMMItem.Enabled = hasSolution;
            SlnPropertyMMItem.Enabled = hasSolution;
            topScheduleMMItem.Enabled = hasSolution;

            // Toolbar buttons copy their menu items' state, so they must be set after the menu
            // items.
            OpenTs.Enabled = OpenMMItem.Enabled;
            SaveAllTs.Enabled = SaveMMItem.Enabled;
            ScheduleTs.Enabled = ScheduleMMItem.Enabled;
            PerfectTs.Enabled = PerfectMMItem.Enabled;
            TopmostScheduleTs.Enabled = topScheduleMMItem.Enabled;
            LockMngTs.Enabled = LockLsnActManageMMItem.Enabled;

            // Only Windows menu entries tagged with an IScheduleFm count as open schedule windows.
            // The separator and the floating-window item carry no such tag.
            bool childFmExist = false;
            foreach (ToolStripItem item in WindowsMM.DropDownItems)
                if (item.Tag is IScheduleFm) { childFmExist = true; break; }

            // Close all also stays enabled when only the floating window is open.
            CloseAllMMItem.Enabled = childFmExist || (TopFm != null && !TopFm.IsDisposed);
            CloseAllTs.Enabled = CloseAllMMItem.Enabled;
        }
        #endregion

        #region Method:另存为
        private void SlnSaveAsMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.VCSolution.SlnSaveAs);
        }
        #endregion

        #region Method:方案属性
        private void SlnPropertyMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.VCSolution.SlnProperty);
        }
        #endregion

        #region HelpMMItem_Click
        private void HelpMMItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Evrinia.K12EM.Model.EMCommon.Product.HelpUrl_VC4);
        }
        #endregion

        #region Method: 取消修改的课表
        private void CancelMMItem_Click(object sender, EventArgs e)
        {
            VCApp.BizLogic.Engine.Cancel();
        }
        #endregion

        #region SolutionCloseMMItem_Click
        /// <summary>
        /// Only schedule windows are closed from here. Any other active MDI child is left open.
        /// </summary>
        private void CloseMMItem_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild is IScheduleFm)
                ActiveMdiChild.Close();
        }

        /// <summary>
        /// Closes the floating window first, then every schedule child. Each close fires
        /// ScheduleFmFormClosed, which removes that window's menu entry. MdiChildren returns an
        /// array copy, so closing forms inside the loop does not disturb the iteration.
        /// </summary>
        private void CloseAllMMItem_Click(object sender, EventArgs e)
        {
            if (TopFm != null && !TopFm.IsDisposed)
                TopFm.Close();
            foreach (Form form in MdiChildren)
                if (form is IScheduleFm)
                    form.Close();
            SetControlEnabled();
        }
        #endregion

        #region MainFm_MdiChildActivate
        /// <summary>
        /// Only activating a squad schedule window re-evaluates enablement. Activating any other
        /// child leaves the previous state in place.
        /// </summary>
        private void MainFm_MdiChildActivate(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null && ActiveMdiChild is IScheduleFm && (ActiveMdiChild as IScheduleFm).Entity is EnVCSquad)
                SetControlEnabled();
        }
        #endregion

        #region WndProc
        const int WM_CLOSE = 0x0010;
        /// <summary>
        /// While the schedule is unsaved, the close message reaches the base class only when the
        /// user picks No, or picks Yes and the save succeeds. Cancel, or a failed save, drops the
        /// message and the window stays open. The null checks cover the case where login failed.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_CLOSE && VCApp.BizLogic != null && VCApp.BizLogic.Engine != null && SaveAllTs.Enabled)
                switch (ExUI.ConfirmYesNoCancel("课表被修改，是否保存？"))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        if (TransactionResponse.SaveSchedule())
                            base.WndProc(ref m);
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        base.WndProc(ref m);
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        break;
                }
            else
                base.WndProc(ref m);
        }
        #endregion

        #region VCEngineMainFm_SelectionChanged
        private void MemberGrid_SelectionChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }
        #endregion

        #region GroupGrid_SelectionChanged
        /// <summary>
        /// Rebinds the member grid to the members of the selected group, or clears it when there is
        /// no group or no solution. It calls MemberGrid_SelectionChanged directly so that Open
        /// enablement follows the new member list.
        /// </summary>
        private void GroupGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (GroupGridBind.Current == null || VCApp.BizLogic.NowSolution == null)
                MemberGridBind.Binding(null);
            else
            {
                MemberGridBind.Binding(VCApp.BizLogic.Engine.ListMember(GroupGridBind.Current));
                MemberGrid_SelectionChanged(null, null);
            }
        }
        #endregion

        #region MemberMenuOpening
        /// <summary>
        /// Cancelling Opening suppresses the context menu when no row is current, so its single
        /// Open item never runs with nothing selected.
        /// </summary>
        private void MemberMenu_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = MemberGridBind.Current == null;
        }

        private void FailMenu_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = FailActBind.Current == null;
        }
        #endregion

        #region FindFm
        /// <summary>
        /// Compares entities with == on the interface type, which is a reference comparison. The
        /// same object must therefore be passed for an existing window to be found.
        /// </summary>
        private Form FindChildrenFm(ISlnEntity Ety)
        {
            foreach (Form form in MdiChildren)
                if (form is IScheduleFm && (form as IScheduleFm).Entity == Ety)
                    return form;
            return null;
        }
        #endregion

        #region RefreshGrid
        /// <summary>
        /// With no solution, the group grid is cleared and every schedule window is closed. In both
        /// branches the member grid is then rebuilt through GroupGrid_SelectionChanged.
        /// </summary>
        private void RefreshGroupGrid()
        {
            if (VCApp.BizLogic.NowSolution == null)
            {
                GroupGridBind.Binding(null);
                foreach (Form form in MdiChildren)
                    if (form is IScheduleFm)
                        form.Close();
            }
            else
            {
                GroupGridBind.Binding(VCApp.BizLogic.Engine.ListGroup());
            }
            GroupGrid_SelectionChanged(null, null);
        }

        /// <summary>
        /// Reloads schedule windows whose entity matches an item by both AutoId and runtime type,
        /// and reloads every schedule window when data is null. For example, a teacher with AutoId
        /// 5 reloads that teacher's window but not a squad window whose id is also 5.
        /// </summary>
        private void RefreshSchedule(IList<ISlnEntity> data)
        {
            foreach (Form form in MdiChildren)
                if (form is IScheduleFm)
                {
                    ISlnEntity entity = (form as IScheduleFm).Entity;
                    if (data == null || SGLinq.Any(data, x => x.AutoId == entity.AutoId && x.GetType() == entity.GetType()))
                        (form as IScheduleFm).ReLoadSchedule();
                }
        }

        /// <summary>
        /// Flattens the engine's four failure lists into rows, each tagged with its cause. The
        /// order is teacher clash, venue clash, rule violation and then unscheduled. The tab title
        /// shows the total: lists of 2, 1, 0 and 3 items give 待处理任务(6).
        /// </summary>
        private void RefreshFailActBind()
        {
            if (VCApp.BizLogic.NowSolution == null)
            {
                FailActBind.Binding(new List<ViewFailLsnAct>());
                DutyPage.Text = "待处理任务";
            }
            else
            {
                VcFailLsnActContainer items = VCApp.BizLogic.Engine.GetFailedActList();
                List<ViewFailLsnAct> list = new List<ViewFailLsnAct>();
                foreach (VcLsnAct act in items.TchClashActList)
                    list.Add(new ViewFailLsnAct(VCApp.BizLogic.BaseDataMng.BaseDataProvider, act) { FailedCause = "教师冲突" });
                foreach (VcLsnAct act in items.ClsrmClashActList)
                    list.Add(new ViewFailLsnAct(VCApp.BizLogic.BaseDataMng.BaseDataProvider, act) { FailedCause = "场地冲突" });
                foreach (VcLsnAct act in items.EstopActList)
                    list.Add(new ViewFailLsnAct(VCApp.BizLogic.BaseDataMng.BaseDataProvider, act) { FailedCause = "违反规则" });
                foreach (VcLsnAct act in items.TimeIsVoidActList)
                    list.Add(new ViewFailLsnAct(VCApp.BizLogic.BaseDataMng.BaseDataProvider, act) { FailedCause = "待排" });
                FailActBind.Binding(list);
                DutyPage.Text = "待处理任务(" + list.Count + ")";
            }
        }
        #endregion

        #region Method:执行自动排课
        /// <summary>
        /// Only the squad in the active schedule window is passed to the dialog. When the active
        /// window is not a squad schedule, an empty list is passed. PerfectMMItem_Click does the
        /// same with OnlyPerfect set to true.
        /// </summary>
        private void ScheduleMMItem_Click(object sender, EventArgs e)
        {
            List<EnVCSquad> squadList = new List<EnVCSquad>();
            IScheduleFm childFm = ActiveMdiChild as IScheduleFm;
            if (childFm != null && childFm.Entity is EnVCSquad)
                squadList.Add(childFm.Entity as EnVCSquad);
            new ScheduleFm() { SchedulePara = new VcSchedulePara() { squadList = squadList, OnlyPerfect = false, ScheduleAttempts = VcCommon.DefaultScheduleAttempts } }.ShowDialog();
        }

        private void PerfectMMItem_Click(object sender, EventArgs e)
        {
            List<EnVCSquad> squadList = new List<EnVCSquad>();
            IScheduleFm childFm = ActiveMdiChild as IScheduleFm;
            if (childFm != null && childFm.Entity is EnVCSquad)
                squadList.Add(childFm.Entity as EnVCSquad);
            new ScheduleFm() { SchedulePara = new VcSchedulePara() { squadList = squadList, OnlyPerfect = true, ScheduleAttempts = VcCommon.DefaultScheduleAttempts } }.ShowDialog();
        }
        private void PerfectSomeMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.Schedule.PerfectSome);
        }

        private void ScheduleSomeMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.Schedule.ScheduleSome);
        }
        #endregion

        #region PrintRelated
        /// <summary>
        /// Page settings are applied to the document returned by PrintDoc.GetInstance, the same
        /// call that print and print preview use.
        /// </summary>
        private void PageSetMMItem_Click(object sender, EventArgs e)
        {
            PageSetupDialog dlg = new PageSetupDialog();
            dlg.Document = PrintDoc.GetInstance();
            dlg.ShowDialog();
        }

        // 打印当前课表
        private void PrintMMItem_Click(object sender, EventArgs e)
        {
            // Does nothing unless the active child is a schedule window.
            if (ActiveMdiChild == null || !(ActiveMdiChild is IScheduleFm)) return;
            ISlnEntity ety = (ActiveMdiChild as IScheduleFm).Entity;

            try
            {
                PrintDoc pd = PrintDoc.GetInstance();
                // Config, base data, document name and the single schedule are all reassigned
                // before each print. The document name is the view entity's name followed by 课表.
                pd.Config = VCApp.ViewStyle.PrintCfg;
                pd.BaseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
                pd.DocumentName = ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, ety).Name + "课表";
                pd.Schedules = new List<EntitySchedule<IViewEntity>>() { ScheduleFmComm.GetPrintSchedule(ety as IViewEntity) };
                pd.Print();
            }
            catch (System.Exception ex)
            {
                // Any exception during setup or printing is shown to the user as a message instead
                // of propagating.
                ExUI.ShowErrInfo("打印出错, 信息: " + ex.Message);
            }
        }

        // 打印预览当前课表
        private void PrintPreviewMMItem_Click(object sender, EventArgs e)
        {
            // Builds the same document as PrintMMItem_Click, but shows it in a preview dialog and
            // has no exception handling.
            if (ActiveMdiChild == null || !(ActiveMdiChild is IScheduleFm)) return;
            ISlnEntity ety = (ActiveMdiChild as IScheduleFm).Entity;

            PrintDoc pd = PrintDoc.GetInstance();
            pd.Config = VCApp.ViewStyle.PrintCfg;
            pd.BaseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            pd.DocumentName = ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, ety).Name + "课表";
            pd.Schedules = new List<EntitySchedule<IViewEntity>>() { ScheduleFmComm.GetPrintSchedule(ety as IViewEntity) };
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = pd;
            dlg.ShowDialog();
        }

        private void PrintSomeSqdMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.Output.Print.SquadSchedule);
        }

        private void PrintSomeTchMMItem_Click(object sender, EventArgs e)
        {// 打印所选教师课表
            TransactionResponse.Response(TransactionCodeTree.Output.Print.TeacherSchedule);
        }
        #endregion

        #region ReplaceChildFm
        /// <summary>
        /// Activates an existing window for the same entity if there is one. Otherwise it creates a
        /// form chosen by the entity type: squad, teacher, course or classroom. Any other type,
        /// including null, returns without opening anything.
        /// </summary>
        private void OpenScheduleFm(object sender, TorsaRen.Extend.EventArgs<ISlnEntity> e)
        {
            // 找到子界面并显示
            Form fm = FindChildrenFm(e.Value);
            if (fm != null)
            {
                fm.Activate();
                return;
            }

            // 显示新界面
            fm = null;
            if (e.Value is EnVCSquad)
            {
                fm = new SquadScheduleEditFm();
                ((SquadScheduleEditFm)fm).Squad = e.Value as EnVCSquad;
            }
            else if (e.Value is EnVCTeacher)
            {
                fm = new TeacherScheduleViewFm();
                ((TeacherScheduleViewFm)fm).Teacher = e.Value as EnVCTeacher;
            }
            else if (e.Value is EnVCCourse)
            {
                fm = new CourseScheduleViewFm();
                ((CourseScheduleViewFm)fm).Course = e.Value as EnVCCourse;
            }
            else if (e.Value is EnVCClassroom)
            {
                fm = new ClassroomScheduleViewFm();
                ((ClassroomScheduleViewFm)fm).Classroom = e.Value as EnVCClassroom;
            }
            else
            {
                return;
            }

            // Each new window becomes an MDI child and gets a Windows menu entry whose Tag holds
            // the form, so that WindowsItemMMenuClick and ScheduleFmFormClosed can find it.
            fm.MdiParent = this;
            // The title comes from the form's Entity, which the typed property assignment above
            // has just set.
            var viewEntity = ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, (fm as IScheduleFm).Entity);

            ToolStripItem menu = new ToolStripMenuItem(viewEntity.Name);
            menu.Tag = fm;
            menu.Click += new System.EventHandler(WindowsItemMMenuClick);

            // The close handler is attached before Show, so the menu entry is removed however the
            // window is closed.
            fm.FormClosed += new FormClosedEventHandler(ScheduleFmFormClosed);
            WindowsMM.DropDownItems.Add(menu);

            fm.Show();
        }

        private void WindowsItemMMenuClick(object sender, EventArgs e)
        {
            Form fm = (sender as ToolStripMenuItem).Tag as Form;
            fm.Activate();
        }

        /// <summary>
        /// Looks for the entry whose Tag is the closing form, by reference, and removes it. It
        /// stops right after RemoveAt because the collection has changed. It then re-evaluates
        /// Close and Close all.
        /// </summary>
        private void ScheduleFmFormClosed(object sender, EventArgs e)
        {
            for (int i = 0; i < WindowsMM.DropDownItems.Count; i++)
            {
                ToolStripMenuItem item = WindowsMM.DropDownItems[i] as ToolStripMenuItem;
                if (item != null && item.Tag == sender)
                {
                    WindowsMM.DropDownItems.RemoveAt(i);
                    break;
                }
            }
            SetControlEnabled();
        }
        #endregion

        #region UserInfo
        private void UserInfoMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.System.UserInfo);
        }
        private void ModifyUserInfoMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.System.ModifyUserInfo);
        }
        private void ModifyPassword_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.System.ModifyPassword);
        }
        #endregion

        #region About
        private void AboutMMItem_Click(object sender, EventArgs e)
        {
            new AboutFm().ShowDialog();
        }
        #endregion

        /// <summary>
        /// Reuses the floating window while it is alive and creates a new one once it has been
        /// disposed.
        /// </summary>
        private void TopmostScheduleMMItem_Click(object sender, EventArgs e)
        {
            if (TopFm == null || TopFm.IsDisposed)
                TopFm = new TopmostScheduleViewFm();
            TopFm.Show();
            SetControlEnabled();
        }

        private void ViewConfigMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.System.ViewConfig);
        }

        #region 菜单项目：窗口
        /// <summary>
        /// A base-data change can rename entities, so each schedule entry's text is recomputed from
        /// its form's entity.
        /// </summary>
        private void RefreshWindowsItemMMenuText()
        {
            foreach (ToolStripItem item in WindowsMM.DropDownItems)
                if (item.Tag is IScheduleFm)      // 不刷新浮动课表的标题
                {
                    var viewEntity = ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, (item.Tag as IScheduleFm).Entity);
                    item.Text = viewEntity.Name;
                }
        }
        private void LockMngMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.Schedule.LockLsnActManage);
        }
        #endregion


        /// <summary>
        /// The title is the product name, then "(customer)" when login info exists, then " --
        /// solution name" when a solution is open. Concatenating null adds nothing, so with no
        /// solution only the first part or two appear.
        /// </summary>
        private void RefreshMainFmText()
        {
            string userInfo = Evrinia.K12EM.Model.EMCommon.Product.ProductName_VC4;
            if (VCApp.BizLogic != null && VCApp.BizLogic.LoginInfo != null)
                userInfo = userInfo + "(" + VCApp.BizLogic.LoginInfo.User.CustomerName + ")";
            this.Text = userInfo + (VCApp.BizLogic.NowSolution == null ? null : " -- " + VCApp.BizLogic.NowSolution.Name);
        }


        private void SaveMMItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.SaveSchedule();
        }

        #region FunctionTreeTp
        private void ExpandAllTs_Click(object sender, EventArgs e)
        {
            TransactionTreeView.ExpandAll();
        }

        private void CollapseAllTs_Click(object sender, EventArgs e)
        {
            TransactionTreeView.CollapseAll();
        }

        /// <summary>
        /// Ignores nodes without a ConstTreeNode tag and nodes with Id 0. Scene 1 means no solution
        /// is open and scene 2 means one is, the same codes RefreshTransactionTree uses.
        /// </summary>
        private void FunctionTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var node = e.Node;
            if (node == null || !(node.Tag is ConstTreeNode)) return;
            var constNode = node.Tag as ConstTreeNode;
            if (constNode.Id == 0) return;

            if (constNode.IsEnabled(VCApp.BizLogic.NowSolution == null ? 1 : 2))
                TransactionResponse.Response(constNode.Id);
        }

        /// <summary>
        /// Mirrors the constant tree recursively into the TreeView, keeping each ConstTreeNode in
        /// the node's Tag. It then collapses the tree and selects the first node, which requires at
        /// least one top-level node.
        /// </summary>
        private void BuildTransactionTree()
        {
            var nodes = ConstTree<TransactionCodeTree>.GetTree();
            foreach (var item in nodes.Items)
                BuileTransactionTreeNode(TransactionTreeView.Nodes, item);
            TransactionTreeView.CollapseAll();
            TransactionTreeView.SelectedNode = TransactionTreeView.Nodes[0];
        }

        private void BuileTransactionTreeNode(TreeNodeCollection treeNodeCollection, ConstTreeNode item)
        {
            TreeNode node = new TreeNode(item.Text);
            node.Tag = item;
            treeNodeCollection.Add(node);
            if (item.Items != null && item.Items.Count > 0)
            {
                foreach (var child in item.Items) BuileTransactionTreeNode(node.Nodes, child);
            }
        }

        /// <summary>
        /// Scene 1 means no solution is open and scene 2 means one is. Those scene codes are passed
        /// to IsEnabled on each node.
        /// </summary>
        private void RefreshTransactionTree()
        {
            int bizScene = VCApp.BizLogic.NowSolution == null ? 1 : 2;
            RefreshTransactionTreeNode(TransactionTreeView.Nodes, bizScene);
        }

        /// <summary>
        /// Works depth-first so that children are evaluated before their parent. For example, a
        /// parent disabled in scene 1 with one enabled child is drawn in normal text. Returns true
        /// if any node in this collection is enabled. This affects only the colour: double-clicking
        /// still checks the node's own IsEnabled.
        /// </summary>
        private bool RefreshTransactionTreeNode(TreeNodeCollection treeNodeCollection, int bizScene)
        {
            bool exists = false;
            foreach (TreeNode node in treeNodeCollection)
            {
                var constNode = node.Tag as ConstTreeNode;
                bool childExists = false;
                if (node.Nodes != null && node.Nodes.Count>0)
                    childExists = RefreshTransactionTreeNode(node.Nodes, bizScene);

                // 自身可用或下级有可用项，则当前节点可用
                bool nodeEnabled = (childExists || constNode.IsEnabled(bizScene));
                if (nodeEnabled) exists = true;

                // Unavailable nodes are drawn in the GrayText colour so they appear greyed out.
                // Their double-click is still blocked by IsEnabled.
                node.ForeColor = nodeEnabled ? SystemColors.ControlText : SystemColors.GrayText;
            }
            return exists;
        }
        #endregion

        #region MainTab_SelectedIndexChanged
        /// <summary>
        /// With no solution, the function-tree hint is always shown. Enablement is re-evaluated
        /// only when MainTab raises the event; MainFm_Load calls this with a null sender.
        /// </summary>
        private void MainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == MainTab) SetControlEnabled();

            // MainTab之操作提示
            if (MainTab.SelectedIndex == 0 || VCApp.BizLogic.NowSolution == null)
                MainStatusLabel.Text = "鼠标双击 <功能树> 中的有效节点，操作对应功能";
            else if (MainTab.SelectedIndex == 1)
                MainStatusLabel.Text = "鼠标双击 <课表列表> 中的班级、教师、课程、场地，打开对应课表";
            else if (MainTab.SelectedIndex == 2)
                MainStatusLabel.Text = "鼠标双击 <待处理任务> 中的条目，打开对应的班级课表";
        }
        #endregion

        private void ColorConfigMenuItem_Click(object sender, EventArgs e)
        {
            TransactionResponse.Response(TransactionCodeTree.System.ColorConfig);
        }

        #region OpenMenuItem_Click
        /// <summary>
        /// Shared by the Open menu item, the toolbar button, both context menus and double-clicks
        /// on both grids. It acts only on the grid of the selected tab and does nothing on the
        /// function tab. On the duty tab it opens one window per squad the failed lesson belongs
        /// to. A squad id that TryGetSquad cannot resolve reaches OpenScheduleFm as null, which
        /// opens nothing.
        /// </summary>
        private void OpenMMItem_Click(object sender, EventArgs e)
        {//  主界面--课表列表，右击打开
            if (MainTab.SelectedTab == ListPage)
            { // 打开选中的节点对应的课表界面
                if (MemberGridBind.Current != null)
                    OpenScheduleFm(sender, new TorsaRen.Extend.EventArgs<ISlnEntity>(MemberGridBind.Current.Value));
            }
            else if (MainTab.SelectedTab == DutyPage)
            {// 打开未排完的班级课表
                if (FailActBind.Current != null)
                {
                    EnVCSquadLesson ssl = FailActBind.Current.Value.SquadLesson;
                    foreach (long id in ssl.EachSquadId())
                        OpenScheduleFm(sender, new TorsaRen.Extend.EventArgs<ISlnEntity>(
                        VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetSquad(id)));
                }
            }
        }
        #endregion

        #region IUIModule
        /// <summary>
        /// A reference-entity change only retargets the floating window and returns early without
        /// SetControlEnabled. Every other message, including types without a case, ends with
        /// SetControlEnabled.
        /// </summary>
        public void UIMessageHandler(Message_UI message, object data)
        {
            if (message == Message_UI.ReferenceEntityChanged)
            {
                if (TopFm != null && !TopFm.IsDisposed)
                    TopFm.Entity = (ISlnEntity)data;
                return;
            }

            switch (message)
            {
                case Message_UI.SolutionChanged:
                    // When the solution has been closed, other child forms are closed here, except
                    // MainDirectFm. Schedule windows are closed by RefreshGroupGrid.
                    if (VCApp.BizLogic.NowSolution == null)
                    {
                        foreach (Form form in MdiChildren)
                            if (!(form is IScheduleFm) && !(form is MainDirectFm))
                                form.Close();
                    }
                    RefreshGroupGrid();
                    RefreshFailActBind();
                    RefreshMainFmText();
                    MainDirectFm.OnNowSolutionChanged();
                    RefreshScheduleFm(message, data);
                    RefreshTransactionTree();
                    break;
                case Message_UI.ScheduleChanged:
                    RefreshFailActBind();
                    RefreshMainFmText();
                    RefreshScheduleFm(message, data);
                    break;
                case Message_UI.ScheduleReset:
                    RefreshScheduleFm(message, data);
                    break;
                case Message_UI.BaseDataChanged:
                    RefreshGroupGrid();
                    RefreshFailActBind();
                    RefreshScheduleFm(message, data);
                    RefreshWindowsItemMMenuText();
                    break;
                case Message_UI.LessonChanged:
                    RefreshGroupGrid();
                    RefreshFailActBind();
                    RefreshScheduleFm(message, data);
                    break;
                case Message_UI.RuleGroupChanged:
                case Message_UI.RuleValueChanged:
                    // The 课表 tab lists the rule groups, so a group change refreshes that list too.
                    if (message == Message_UI.RuleGroupChanged)
                        RefreshGroupGrid();
                    RefreshFailActBind();
                    RefreshScheduleFm(message, data);
                    break;
                case Message_UI.LsnActChanged:
                    RefreshFailActBind();
                    RefreshScheduleFm(message, data);
                    break;
                case Message_UI.ViewStyleChanged:
                    RefreshScheduleFm(message, data);
                    break;
                case Message_UI.FocuseActChanged:
                    RefreshScheduleFm(message, data);
                    break;
            }
            SetControlEnabled();
        }

        /// <summary>
        /// The floating window fully reloads on solution, reset and schedule changes, reloads only
        /// its data on LsnActChanged, and moves its focus on FocuseActChanged. It ignores the other
        /// messages. MDI schedule windows fully reload on the first three messages and reload their
        /// data on the rest. For FocuseActChanged, data is cast to VcTime, so it must be a VcTime.
        /// </summary>
        private void RefreshScheduleFm(Message_UI message, object data)
        {
            if (TopFm != null && !TopFm.IsDisposed)
            {
                if (message == Message_UI.SolutionChanged || message == Message_UI.ScheduleReset || message == Message_UI.ScheduleChanged)
                    TopFm.ReLoadSchedule();
                else if (message == Message_UI.LsnActChanged)
                    TopFm.ReLoadScheduleData();
                else if (message == Message_UI.FocuseActChanged)
                    TopFm.SetFocuseTime((VcTime)data);
            }

            foreach (Form form in MdiChildren)
                if (form is IScheduleFm)
                {
                    IScheduleFm scheduleFm = form as IScheduleFm;
                    switch (message)
                    {
                        case Message_UI.SolutionChanged:
                        case Message_UI.ScheduleChanged:
                        case Message_UI.ScheduleReset:
                            scheduleFm.ReLoadSchedule();
                            break;
                        case Message_UI.BaseDataChanged:
                        case Message_UI.LessonChanged:
                        case Message_UI.RuleGroupChanged:
                        case Message_UI.RuleValueChanged:
                        case Message_UI.LsnActChanged:
                        case Message_UI.ViewStyleChanged:
                            scheduleFm.ReLoadScheduleData();
                            break;
                        case Message_UI.FocuseActChanged:
                            scheduleFm.SetFocuseTime((VcTime)data);
                            break;
                    }
                }
        }
        #endregion
    }
}
