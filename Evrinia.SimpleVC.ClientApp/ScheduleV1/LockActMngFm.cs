/*
 * Lists the engine's locked lesson acts in a grid and unlocks the selected ones through
 * Engine.UnLockActs. The list is rebuilt from the engine after every unlock attempt, so the grid
 * always shows the engine's current locks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    /// <summary>
    /// 锁定课管理：列出已锁定的课节，解锁所选的
    /// </summary>
    public partial class LockActMngFm : Form
    {
        IGridViewBind<ViewSquadLessonAct> Bind;

        public LockActMngFm()
        {
            InitializeComponent();
        }

        private void LockActMngFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<ViewSquadLessonAct>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            ReLoad();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void ReLoad()
        {
            var list = new List<ViewSquadLessonAct>();
            foreach (VcLsnAct act in VCApp.BizLogic.Engine.GetLockedActs())
                list.Add(new ViewSquadLessonAct(VCApp.BizLogic.BaseDataMng.BaseDataProvider, act));
            // The second argument joins the current solution's name with a fixed suffix.
            Bind.Binding(list, VCApp.BizLogic.NowSolution.Name + "_锁定课");
        }

        private void UnLockBtn_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is selected.
            if (!Bind.HasSelected) return;
            var acts = new List<VcLsnAct>();
            foreach (ViewSquadLessonAct view in Bind.SelectedObjects)
                acts.Add(view.Value);
            ValueText<bool> rt = VCApp.BizLogic.Engine.UnLockActs(acts);
            // On failure, the engine's text is shown.
            if (!rt.Value)
                ExUI.ShowErrInfo("解锁失败, 信息: " + rt.Text);
            // Runs whether or not the unlock succeeded, so partial results are also shown.
            ReLoad();
        }
    }
}
