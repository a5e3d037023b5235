/*
 * Always-on-top window that shows the schedule of Entity in a ScheduleGrid of read-only text
 * boxes. ReLoadSchedule rebuilds the grid for the current solution. ReLoadScheduleData then fills
 * each cell's text and clash flag, and SetFocuseTime colours the cells; each step needs the one
 * before it. Setting Entity triggers the full rebuild, and the form closes itself once no solution
 * is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 浮动课表：总在最前，显示当前参考实体（如所点课节的教师）的课表，并标出焦点时间
    /// </summary>
    public partial class TopmostScheduleViewFm : Form, IScheduleFm
    {
        ScheduleGrid<TopmostScheduleViewCell> Grid;
        /// <summary>
        /// Kept after each call so that a data reload can colour the same time again.
        /// </summary>
        VcTime FocuseTime;

        public TopmostScheduleViewFm()
        {
            InitializeComponent();
        }

        ISlnEntity _Entity;
        public ISlnEntity Entity
        {
            get { return _Entity; }
            set
            {
                _Entity = value;
                ReLoadSchedule();
            }
        }

        private void TopmostScheduleViewFm_Load(object sender, EventArgs e)
        {
            ReLoadSchedule();
            new FormMemoryImpl(this, EMClientApp.ClientConfig, "FormRem");
        }

        private void TopmostScheduleViewFm_Resize(object sender, EventArgs e)
        {
            // Grid is null until the first reload. Example: a client area of 420×260 gives a
            // rectangle at (2,2) sized 416×256, leaving a 2-pixel margin.
            if (Grid != null)
                Grid.Rect = new Rectangle(2, 2, ClientSize.Width - 4, ClientSize.Height - 4);
        }

        public void ReLoadSchedule()
        {
            if (VCApp.BizLogic.NowSolution == null)
            {
                Close();
                return;
            }
            Text = Entity == null ? "浮动课表" : "浮动课表 - " + ViewBuilder.GetViewEntity(VCApp.BizLogic.BaseDataMng.BaseDataProvider, Entity).Name;
            // The previous grid is disposed before it is replaced.
            if (Grid != null) Grid.Dispose();
            Grid = new ScheduleGrid<TopmostScheduleViewCell>(VCApp.BizLogic.NowSolution, VCApp.ViewStyle.UICfg.SectionsOrderIsColumn,
                () => new ScheduleBorderCell() { Parent = this },
                t => new TopmostScheduleViewCell(t) { Parent = this });
            // Sizes the new grid the same way a resize would.
            TopmostScheduleViewFm_Resize(null, null);
            ReLoadScheduleData();
        }

        public void ReLoadScheduleData()
        {
            // With no Entity, values stays null and every cell gets text built from a null list.
            VcTimeValueMatrix<List<ViewSquadLessonAct>> values = Entity == null ? null : ScheduleFmComm.GetSchedule(Entity);
            Type textType = ScheduleFmComm.TextType(Entity);
            foreach (TopmostScheduleViewCell cell in Grid.EachCell())
            {
                List<ViewSquadLessonAct> acts = values == null ? null : values[cell.Time];
                cell.Text = ViewBuilder.BuildText(acts, textType, VCApp.ViewStyle.UICfg, "\r\n");
                cell.IsClash = acts != null && acts.Count > 1;
            }
            // Colours depend on IsClash, so the focus is applied again after the flags are
            // refreshed.
            SetFocuseTime(FocuseTime);
        }

        public void SetFocuseTime(VcTime time)
        {
            FocuseTime = time;
            // Before a grid exists the time is only remembered; the next ReLoadScheduleData
            // applies it.
            if (Grid == null) return;
            // The focused time takes precedence over a clash, and a clash over the default colour.
            ColorConfig colors = VCApp.ViewStyle.ColorCfg;
            foreach (TopmostScheduleViewCell cell in Grid.EachCell())
                cell.BackColor = cell.Time == time ? colors.FocusedBackColor : (cell.IsClash ? colors.ClashColor : ColorConfig.DefaultBackColor);
        }
    }

    /// <summary>
    /// 浮动课表的格子
    /// </summary>
    public class TopmostScheduleViewCell : TextBox, IScheduleCell
    {
        public TopmostScheduleViewCell(VcTime time)
        {
            Time = time;
            Multiline = true;
            ReadOnly = true;
            TextAlign = HorizontalAlignment.Center;
        }

        public VcTime Time { get; private set; }

        public bool IsClash { get; set; }
    }
}
