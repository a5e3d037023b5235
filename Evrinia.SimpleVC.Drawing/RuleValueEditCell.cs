/*
 * Each RuleValueEditCell is a read-only, multiline, centered TextBox for one time slot in a
 * schedule grid, and it shows an AbsRule as a background color. Setting Value clears the text and
 * recolors the cell through ColorConfig.RuleToColor, while assigning the current value again does
 * nothing. The cell starts with the color for AbsRule.无课安排. The IScheduleCell members forward
 * position, size and visibility to the TextBox.
 */
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using System.ComponentModel;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 规则值编辑框
    /// </summary>
    public class RuleValueEditCell : TextBox, IScheduleCell
    {
        AbsRule _Value;
        ColorConfig _ColorCfg;
        VcTime _Time;
        public RuleValueEditCell(ColorConfig colorConfig, VcTime time)
        {
            ColorCfg = colorConfig;
            Time = time;
            BorderStyle = BorderStyle.Fixed3D;
            BackColor = ColorCfg.RuleToColor(AbsRule.无课安排);
            Multiline = true;
            // With shortcuts disabled and ReadOnly set, the user cannot type or paste, so the
            // content changes only through Value.
            ShortcutsEnabled = false;
            TextAlign = HorizontalAlignment.Center;
            ReadOnly = true;
        }
        public ColorConfig ColorCfg
        {
            get { return _ColorCfg; }
            private set { _ColorCfg = value; }
        }
        public AbsRule Value
        {
            get { return _Value; }
            set
            {
                // _Value starts as default(AbsRule), so on a fresh cell an assignment of that
                // default is skipped. In that case the background stays at the constructor's
                // color.
                if (value != _Value)
                {
                    _Value = value;
                    Text = "";
                    BackColor = ColorCfg.RuleToColor(_Value);
                }
            }
        }

        public VcTime Time
        {
            get { return _Time; }
            private set { _Time = value; }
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
