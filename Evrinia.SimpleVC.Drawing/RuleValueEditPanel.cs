/*
 * Lets the user paint an AbsRule value onto each enabled time of a schedule. A row of toggle
 * buttons, one per AbsRule member, picks the brush. The grid below is built by
 * ScheduleEditControl, which calls PaintCell as the mouse is pressed or dragged over cells. The
 * palette is rebuilt whenever ColorCfg changes, before the base class rebuilds the grid with cells
 * given that same config. Values reads and writes the painted state as time/rule pairs, and it
 * only works once a grid exists, which needs both ColorCfg and Solution to be set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 规则值编辑面板：上方为规则色板，下方为排课方案的周课表格子（RuleValueEditCell）；
    /// 选定规则后按住左键涂刷，右键清除为无课安排（未设规则）
    /// </summary>
    public class RuleValueEditPanel : ScheduleEditControl<RuleValueEditCell>
    {
        /// <summary>
        /// Holds the rule buttons; the whole panel is disabled when ReadOnly is set, so the brush
        /// cannot be switched.
        /// </summary>
        FlowLayoutPanel PalettePanel;
        /// <summary>
        /// The rule that a left-button paint applies; it is set by whichever palette button becomes
        /// checked.
        /// </summary>
        AbsRule BrushRule;

        /// <summary>
        /// The base class receives a fill-docked panel as GridParent, so grid cells and headers
        /// live in that panel rather than directly on this control.
        /// </summary>
        public RuleValueEditPanel() : base(new Panel() { Dock = DockStyle.Fill, Name = "GridPanel" })
        {
            PalettePanel = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 30, Name = "PalettePanel" };
            // The fill panel is added before the top-docked palette. WinForms docks later-added
            // controls first, so the palette takes its 30-pixel strip and the grid panel fills
            // only what remains.
            Controls.Add(GridParent);
            Controls.Add(PalettePanel);
        }

        public override bool ReadOnly
        {
            get { return base.ReadOnly; }
            // The base flag stops Brush from painting; disabling the palette also keeps the brush
            // rule from being changed while read-only.
            set { base.ReadOnly = value; PalettePanel.Enabled = !value; }
        }

        /// <summary>
        /// 设了规则（非无课安排）的格子的时间与规则；设定 null 即全部清除，方案未启用的时间略过
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<VcTimeValue<AbsRule>> Values
        {
            get
            {
                List<VcTimeValue<AbsRule>> values = new List<VcTimeValue<AbsRule>>();
                // Walks the cells in time order and leaves out cells holding AbsRule.无课安排; with no
                // grid the list is empty.
                if (Grid != null)
                    foreach (RuleValueEditCell cell in Grid.EachCell())
                        if (cell.Value != AbsRule.无课安排)
                            values.Add(new VcTimeValue<AbsRule>() { Time = cell.Time, Value = cell.Value });
                return values;
            }
            set
            {
                // Without a grid (ColorCfg or Solution unset) the assignment is dropped, so set
                // Values after those. Rebuilding the grid creates new cells and does not carry
                // painted values over.
                if (Grid == null) return;
                Dictionary<VcTime, AbsRule> dict = new Dictionary<VcTime, AbsRule>();
                if (value != null)
                    foreach (VcTimeValue<AbsRule> item in value)
                        dict[item.Time] = item.Value;
                foreach (RuleValueEditCell cell in Grid.EachCell())
                {
                    AbsRule rule;
                    // Every cell is written, so a time absent from value, or every time when value
                    // is null, is reset to AbsRule.无课安排.
                    cell.Value = dict.TryGetValue(cell.Time, out rule) ? rule : AbsRule.无课安排;
                }
            }
        }

        /// <summary>
        /// 色板：每个规则一个按钮
        /// </summary>
        protected override void ColorCfgChanged()
        {
            // Old buttons are removed first; with no config the palette stays empty.
            PalettePanel.Controls.Clear();
            if (ColorCfg == null) return;
            foreach (AbsRule rule in Enum.GetValues(typeof(AbsRule)))
            {
                RadioButton rb = new RadioButton()
                {
                    Appearance = Appearance.Button,
                    AutoSize = true,
                    Text = rule.GetDescription(),
                    BackColor = ColorCfg.RuleToColor(rule),
                    Tag = rule
                };
                // Only the newly checked button updates BrushRule; the unchecking event of the
                // previous button changes nothing.
                rb.CheckedChanged += (s, e) => { if (rb.Checked) BrushRule = (AbsRule)rb.Tag; };
                // Buttons follow Enum.GetValues order, which is sorted by underlying value. Once a
                // non-无课安排 rule is checked, its CheckedChanged sets BrushRule, so the test below
                // fails for later rules and only the first one is checked. If BrushRule already
                // held another rule from an earlier config, no button is checked and that rule
                // stays the brush.
                PalettePanel.Controls.Add(rb);
                // 默认选中第一个非无课安排的规则
                if (rule != AbsRule.无课安排 && BrushRule == AbsRule.无课安排) rb.Checked = true;
            }
        }

        /// <summary>
        /// Cells receive the current ColorCfg; the base class calls this only after ColorCfg has
        /// been set.
        /// </summary>
        protected override RuleValueEditCell NewCell(VcTime time) => new RuleValueEditCell(ColorCfg, time);

        /// <summary>
        /// Left paints the chosen rule and right clears to AbsRule.无课安排. Any other button,
        /// including None from a plain mouse move, changes nothing.
        /// </summary>
        protected override void PaintCell(RuleValueEditCell cell, MouseButtons button)
        {
            if (button == MouseButtons.Left) cell.Value = BrushRule;
            else if (button == MouseButtons.Right) cell.Value = AbsRule.无课安排;
        }
    }
}
