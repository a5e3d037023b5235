using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 规则值编辑面板：上方为规则色板，下方为排课方案的周课表格子（RuleValueEditCell）；
    /// 选定规则后按住左键涂刷，右键清除为无课安排（未设规则）
    /// </summary>
    public class RuleValueEditPanel : UserControl
    {
        FlowLayoutPanel PalettePanel;
        Panel GridPanel;
        ScheduleGrid<RuleValueEditCell> Grid;
        ColorConfig _ColorCfg;
        ScheduleViewCfg _ScheduleCfg;
        VcSolution _Solution;
        bool _ReadOnly;
        AbsRule BrushRule;

        public RuleValueEditPanel()
        {
            GridPanel = new Panel() { Dock = DockStyle.Fill, Name = "GridPanel" };
            GridPanel.Resize += (s, e) => LayoutGrid();
            PalettePanel = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 30, Name = "PalettePanel" };
            Controls.Add(GridPanel);
            Controls.Add(PalettePanel);
        }

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; PalettePanel.Enabled = !value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ColorConfig ColorCfg
        {
            get { return _ColorCfg; }
            set { _ColorCfg = value; BuildPalette(); BuildGrid(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScheduleViewCfg ScheduleCfg
        {
            get { return _ScheduleCfg; }
            set { _ScheduleCfg = value; BuildGrid(); }
        }

        /// <summary>
        /// 排课方案；与 ColorCfg 都设定后才生成格子
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VcSolution Solution
        {
            get { return _Solution; }
            set { _Solution = value; BuildGrid(); }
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
                if (Grid != null)
                    foreach (RuleValueEditCell cell in Grid.EachCell())
                        if (cell.Value != AbsRule.无课安排)
                            values.Add(new VcTimeValue<AbsRule>() { Time = cell.Time, Value = cell.Value });
                return values;
            }
            set
            {
                if (Grid == null) return;
                Dictionary<VcTime, AbsRule> dict = new Dictionary<VcTime, AbsRule>();
                if (value != null)
                    foreach (VcTimeValue<AbsRule> item in value)
                        dict[item.Time] = item.Value;
                foreach (RuleValueEditCell cell in Grid.EachCell())
                {
                    AbsRule rule;
                    cell.Value = dict.TryGetValue(cell.Time, out rule) ? rule : AbsRule.无课安排;
                }
            }
        }

        void BuildPalette()
        {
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
                rb.CheckedChanged += (s, e) => { if (rb.Checked) BrushRule = (AbsRule)rb.Tag; };
                PalettePanel.Controls.Add(rb);
                // 默认选中第一个非无课安排的规则
                if (rule != AbsRule.无课安排 && BrushRule == AbsRule.无课安排) rb.Checked = true;
            }
        }

        void BuildGrid()
        {
            if (Grid != null) Grid.Dispose();
            Grid = null;
            if (ColorCfg == null || Solution == null) return;
            Grid = new ScheduleGrid<RuleValueEditCell>(Solution.Value, ScheduleCfg != null && ScheduleCfg.SectionsOrderIsColumn,
                () => new ScheduleBorderCell() { Parent = GridPanel }, NewCell);
            LayoutGrid();
        }

        IScheduleCell NewCell(VcTime time)
        {
            RuleValueEditCell cell = new RuleValueEditCell(ColorCfg, time) { Parent = GridPanel };
            cell.MouseDown += (s, e) => Brush(cell, e.Button);
            // 按下鼠标的格子捕获鼠标，移动时按位置找到其下的格子
            cell.MouseMove += (s, e) => Brush(GridPanel.GetChildAtPoint(new Point(cell.Left + e.X, cell.Top + e.Y)) as RuleValueEditCell, e.Button);
            return cell;
        }

        void Brush(RuleValueEditCell cell, MouseButtons button)
        {
            if (ReadOnly || cell == null) return;
            if (button == MouseButtons.Left) cell.Value = BrushRule;
            else if (button == MouseButtons.Right) cell.Value = AbsRule.无课安排;
        }

        void LayoutGrid()
        {
            if (Grid != null)
                Grid.Rect = new Rectangle(0, 0, GridPanel.ClientSize.Width, GridPanel.ClientSize.Height);
        }
    }
}
