/*
 * A read-only, multiline, centred text box that shows the lessons a teacher has in one time slot
 * of a schedule grid. The owner sets ViewActs, and Refresh then rebuilds the text and background
 * colour. When the cell is resized, a new bold font is sized to fit the line count. The
 * IScheduleCell members pass visibility, position and size straight through to the control, so
 * layout code can place the cell through the interface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class TeacherScheduleViewCell : TextBox , IScheduleCell
    {
        private IList<ViewSquadLessonAct> _ViewActs;

        public TeacherScheduleViewCell(ViewStyleMng styleMng, VcTime time)
        {
            StyleMng = styleMng;
            Time = time;
            BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            // This free colour lasts only until ViewActs is first set, because Refresh then
            // switches to the default or clash colour.
            BackColor = StyleMng.ColorCfg.RuleToColor(AbsRule.Free);
            Multiline = true;
            ShortcutsEnabled = false;
            TextAlign = HorizontalAlignment.Center;
            ReadOnly = true;
            AutoSize = false;
        }

        private ViewStyleMng _StyleMng;
        private ViewStyleMng StyleMng
        {
            get { return _StyleMng; }
            set
            {
                _StyleMng = value;
            }
        }

        private VcTime _Time;
        public VcTime Time
        {
            get { return _Time; }
            private set { _Time = value; }
        }

        public IList<ViewSquadLessonAct> ViewActs
        {
            get { return _ViewActs; }
            set
            {
                // The field is assigned before Refresh, because Refresh reads _ViewActs rather
                // than the argument.
                _ViewActs = value;
                Refresh();
            }
        }

        public override void Refresh()
        {
            // A null list and an empty list are treated the same: no text and the default
            // background.
            if (_ViewActs == null || _ViewActs.Count == 0)
            {
                Text = "";
                BackColor = ColorConfig.DefaultBackColor;
            }
            else
            {
                // Each act becomes its own line, joined with CRLF, which Multiline displays as
                // separate lines.
                Text = ViewBuilder.BuildText(_ViewActs, typeof(EnVCTeacher), StyleMng.UICfg, "\r\n");
                // More than one act in the slot means the teacher is double-booked, so the clash
                // colour marks it; exactly one act uses the default colour.
                if (_ViewActs.Count > 1)
                    BackColor = StyleMng.ColorCfg.ClashColor;
                else
                    BackColor = ColorConfig.DefaultBackColor;
            }
        }

        /// <summary>
        /// The font made at the last resize; the next resize disposes it
        /// </summary>
        private Font SizedFont;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The font is recomputed on every resize so the text's line count fits the new height;
            // it is always bold, and the one it replaces is disposed.
            Font last = SizedFont;
            Font = SizedFont = new Font(Font.FontFamily, DrawComm.SuitFontSize(Height, ViewBuilder.GetTextLineNum(typeof(EnVCTeacher), StyleMng.UICfg)), FontStyle.Bold);
            if (last != null) last.Dispose();
        }

        /// <summary>
        /// The interface members are implemented explicitly so that they map onto the Control
        /// properties of the same name without hiding them.
        /// </summary>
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
    }
}
