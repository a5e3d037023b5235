/*
 * Lets the user pick a set of times on a grid that has one AbsTimeEditCell per enabled scheduling
 * time; holding the left button paints a selection and the right button clears it. Values reads
 * and writes the selection through the base class Grid, and both Values and Clear do nothing until
 * Grid exists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 时间选择格子：排课方案的每个启用时间一个 AbsTimeEditCell，按住左键涂刷选中，右键清除
    /// </summary>
    public class AbsTimeEditGrid : ScheduleEditControl<AbsTimeEditCell>
    {
        public AbsTimeEditGrid() : base(null) { }

        /// <summary>
        /// 选中的时间；设定时只选中其中方案启用的时间，null 即全部清除
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<VcTime> Values
        {
            // Walks every cell and returns a new list, which is empty when there is no grid yet.
            get
            {
                List<VcTime> values = new List<VcTime>();
                if (Grid != null)
                    foreach (AbsTimeEditCell cell in Grid.EachCell())
                        if (cell.Checked) values.Add(cell.Time);
                return values;
            }
            set
            {
                // Clears first, so setting Values replaces the selection instead of adding to it.
                Clear();
                if (value == null || Grid == null) return;
                foreach (VcTime t in value)
                {
                    // Times that have no cell are ignored.
                    AbsTimeEditCell cell = Grid[t];
                    if (cell != null) cell.Checked = true;
                }
            }
        }

        public void Clear()
        {
            if (Grid == null) return;
            foreach (AbsTimeEditCell cell in Grid.EachCell())
                cell.Checked = false;
        }

        protected override AbsTimeEditCell NewCell(VcTime time) => new AbsTimeEditCell(ColorCfg, time);

        protected override void PaintCell(AbsTimeEditCell cell, MouseButtons button)
        {
            // Any other button, or a cell already in the target state, is left unchanged.
            if (button == MouseButtons.Left && !cell.Checked) cell.Checked = true;
            else if (button == MouseButtons.Right && cell.Checked) cell.Checked = false;
        }
    }
}
