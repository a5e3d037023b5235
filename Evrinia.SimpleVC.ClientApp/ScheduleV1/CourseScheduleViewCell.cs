/*
 * A read-only, multiline, centred TextBox that serves as a schedule cell and shows how many lesson
 * acts fall on one time slot. Assigning ViewActs triggers Refresh, which builds the text from the
 * total and locked counts. A size change rebuilds a bold font fitted to the new height. The
 * explicit IScheduleCell members forward to the TextBox's own properties so the grid can show and
 * position the cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drawing = System.Drawing;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class CourseScheduleViewCell : TextBox, IScheduleCell
    {
        public CourseScheduleViewCell(ViewStyleMng styleMng, VcTime time)
        {
            StyleMng = styleMng;
            Time = time;

            BorderStyle = BorderStyle.Fixed3D;
            BackColor   = StyleMng.ColorCfg.RuleToColor(AbsRule.L);
            Multiline   = true;
            ShortcutsEnabled = false;
            TextAlign   = HorizontalAlignment.Center;
            ReadOnly    = true;
            AutoSize    = false;
        }
        bool IsProfessionalClassroom { get; set; }
        ViewStyleMng StyleMng { get; set; }
        private IList<ViewSquadLessonAct> _ViewActs;
        public VcTime Time { get; private set; }

        public IList<ViewSquadLessonAct> ViewActs
        {
            get
            {
                return _ViewActs;
            }
            set
            {
                _ViewActs = value;
                // The text follows each assignment; if the same list is changed in place, Refresh
                // must be called by hand.
                Refresh();
            }
        }
        public override void Refresh()
        {
            // A null or empty list clears the box.
            if (ViewActs == null || ViewActs.Count == 0)
            {
                Text = null;
            }
            else
            {
                int lockCount = ViewActs.Count(x => x.Value.IsLocked);
                // Examples: 3 acts with 0 locked gives "3", 3 with 1 locked gives "3 ( θ 1)", and
                // 2 with both locked gives "θ 2".
                Text = lockCount == ViewActs.Count
                    ? "θ " + lockCount
                    : ViewActs.Count + ((lockCount == 0) ? null : " ( θ " + lockCount + ")");
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the font family, forces bold, and sizes the text from the new height through
            // SuitFontSize.
            Font = new Drawing::Font(Font.FontFamily, DrawComm.SuitFontSize(Height, 1), Drawing::FontStyle.Bold);
        }

        #region IScheduleCell O
        /// <summary>
        /// Explicit implementations, so grid code that reaches the cell through IScheduleCell sets
        /// the control's real visibility and bounds.
        /// </summary>
        bool IScheduleCell.Visible { get { return Visible; } set { Visible = value; } }
        int IScheduleCell.Left { get { return Left; } set { Left = value; } }
        int IScheduleCell.Top { get { return Top; } set { Top = value; } }
        int IScheduleCell.Height { get { return Height; } set { Height = value; } }
        int IScheduleCell.Width { get { return Width; } set { Width = value; } }
        #endregion
    }
}
