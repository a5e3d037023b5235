/*
 * Shows one time slot of a classroom schedule as a read-only, multiline TextBox. Assigning
 * ViewActs calls the overridden Refresh, which sets both the text and the background from the acts
 * in the slot. A professional classroom shows text built from the acts and gets the clash color
 * when more than one act shares the slot. Any other classroom shows only the act count. Resizing
 * rebuilds the font, and the IScheduleCell members forward to the control's own position, size and
 * visibility.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class ClassroomScheduleViewCell : TextBox, IScheduleCell
    {
        /// <summary>
        /// Backing list for ViewActs. Null or empty means the slot is free.
        /// </summary>
        IList<ViewSquadLessonAct> _ViewActs;

        /// <summary>
        /// Fixed at construction. It chooses between full text with clash coloring and a plain
        /// count.
        /// </summary>
        private bool IsProfessionalClassroom
        {
            get;
            set;
        }

        private ViewStyleMng StyleMng
        {
            get;
            set;
        }

        /// <summary>
        /// The first background is the color for AbsRule.ILLEGALITY. It stays until the first
        /// Refresh, which replaces it with the default or clash color.
        /// </summary>
        public ClassroomScheduleViewCell(ViewStyleMng styleMng, bool isProfessionalClassroom, VcTime time)
        {
            this.StyleMng = styleMng;
            this.IsProfessionalClassroom = isProfessionalClassroom;
            this.Time = time;
            BorderStyle = BorderStyle.Fixed3D;
            BackColor = StyleMng.ColorCfg.RuleToColor(AbsRule.ILLEGALITY);
            Multiline = true;
            ShortcutsEnabled = false;
            this.TextAlign = HorizontalAlignment.Center;
            ReadOnly = true;
            this.AutoSize = false;
        }

        public IList<ViewSquadLessonAct> ViewActs
        {
            get
            {
                return _ViewActs;
            }
            set
            {
                _ViewActs = value;
                // Refreshing on every set keeps the text and color in step with the data, so
                // callers only need to assign the list.
                Refresh();
            }
        }


        public override void Refresh()
        {
            // An empty slot clears its text and uses the default color in both display modes.
            if (_ViewActs == null || _ViewActs.Count == 0)
            {
                this.Text = "";
                BackColor = ColorConfig.DefaultBackColor;
            }
            else
            {
                // Example: a slot holding three acts shows the built multi-line text in a
                // professional classroom but just "3" in any other classroom.
                if (IsProfessionalClassroom)
                    Text = ViewBuilder.BuildText(_ViewActs, typeof(EnVCClassroom), StyleMng.UICfg, "\r\n");
                else
                    Text = _ViewActs == null ? "" : _ViewActs.Count.ToString();

                // A clash is flagged only for professional classrooms. Other classrooms with
                // several acts keep the default color.
                if (IsProfessionalClassroom && _ViewActs.Count > 1)
                    BackColor = StyleMng.ColorCfg.ClashColor;
                else
                    BackColor = ColorConfig.DefaultBackColor;
            }
        }

        /// <summary>
        /// The font made at the last resize; the next resize disposes it
        /// </summary>
        private Font SizedFont;

        /// <summary>
        /// Rebuilds the bold font on every resize so the configured number of text lines fits the
        /// new Height, and disposes the one it replaces.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The old font is kept until the new one is assigned, so the control never holds a
            // disposed font.
            Font last = SizedFont;
            Font = SizedFont = new Font(Font.FontFamily,
                DrawComm.SuitFontSize(
                    Height,
                    ViewBuilder.GetTextLineNum(typeof(EnVCClassroom), StyleMng.UICfg)
                    ),
                    FontStyle.Bold
                    );
            // On the first resize there is no earlier font to dispose.
            if (last != null) last.Dispose();
        }

        #region IScheduleCell 成员

        /// <summary>
        /// Explicit interface members forward to the Control properties of the same name. The
        /// schedule grid can then place cells through IScheduleCell alone.
        /// </summary>
        bool IScheduleCell.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        int IScheduleCell.Left
        {
            get
            {
                return this.Left;
            }
            set
            {
                this.Left = value;
            }
        }

        int IScheduleCell.Top
        {
            get
            {
                return this.Top;
            }
            set
            {
                this.Top = value;
            }
        }

        int IScheduleCell.Height
        {
            get
            {
                return this.Height;
            }
            set
            {
                this.Height = value;
            }
        }

        int IScheduleCell.Width
        {
            get
            {
                return this.Width;
            }
            set
            {
                this.Width = value;
            }
        }

        /// <summary>
        /// Set only in the constructor. The form matches cells to schedule data and to act times by
        /// this value.
        /// </summary>
        public VcTime Time
        {
            get;
            private set;
        }

        #endregion
    }
}
