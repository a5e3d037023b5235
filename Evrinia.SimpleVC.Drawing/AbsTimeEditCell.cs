/*
 * Each AbsTimeEditCell is a fixed-size Label with centered text and a 3D border that stands for
 * one time slot in a schedule grid. It keeps the ColorConfig and VcTime it was built with, and its
 * only changing state is the Checked flag. Setting Checked swaps the background between the
 * configured focus color and the color that ColorConfig maps AbsRule.无课安排 to. The explicit
 * IScheduleCell members pass position, size and visibility straight through to the Label, so
 * layout code can arrange these cells through the interface.
 */
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 节控件
    /// </summary>
    public class AbsTimeEditCell : Label, IScheduleCell
    {
        bool _Checked;
        ColorConfig _ColorCfg;
        VcTime _Time;
        public AbsTimeEditCell(ColorConfig colorConfig, VcTime time)
        {
            ColorCfg = colorConfig;
            Time = time;
            // AutoSize is turned off so that the Width and Height set through IScheduleCell are
            // kept and not recomputed from Text.
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            BackColor = ColorCfg.RuleToColor(AbsRule.无课安排);
            BorderStyle = BorderStyle.Fixed3D;
        }
        public ColorConfig ColorCfg
        {
            get { return _ColorCfg; }
            private set { _ColorCfg = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public VcTime Time
        {
            get { return _Time; }
            private set { _Time = value; }
        }
        /// <summary>
        /// 是否焦点
        /// </summary>
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                _Checked = value;
                // Unchecking restores the same color the constructor set, so the cell goes back to
                // its starting look. The setter repaints even when the flag does not change.
                this.BackColor = _Checked ? ColorCfg.LikeFocusedBackColor : ColorCfg.RuleToColor(AbsRule.无课安排);
            }
        }

        #region IScheduleCell 成员

        bool IScheduleCell.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }
        int IScheduleCell.Left
        {
            get { return Left; }
            set { Left = value; }
        }
        int IScheduleCell.Top
        {
            get { return Top; }
            set { Top = value; }
        }
        int IScheduleCell.Height
        {
            get { return Height; }
            set { Height = value; }
        }
        int IScheduleCell.Width
        {
            get { return Width; }
            set { Width = value; }
        }

        #endregion
    }
}
