using System;
using System.Windows.Forms;
using System.Drawing;

using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class GradeFixedLsnEditCell : Label, IScheduleCell
    {
        /// <summary>
        /// Explicit members pass through to the Label's own properties, so layout code using
        /// IScheduleCell moves and sizes the real control.
        /// </summary>
        bool IScheduleCell.Visible { get { return this.Visible; } set{ this.Visible = value;} }
        int IScheduleCell.Left { get { return this.Left; } set { this.Left = value; } }
        int IScheduleCell.Top { get { return this.Top; } set { this.Top = value; } }
        int IScheduleCell.Height { get { return this.Height; } set { this.Height = value; } }
        int IScheduleCell.Width { get { return this.Width; } set { this.Width = value; } }

        private bool _IsFocused;
        private ViewEntity _Act;

        public GradeFixedLsnEditCell(ViewStyleMng styleMng, VcTime time)
        {
            this.StyleMng = styleMng;
            this.Time = time;

            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.BorderStyle = BorderStyle.None;
        }

        private ViewStyleMng StyleMng { get; set; }
        public VcTime Time { get; private set; }

        /// <summary>
        /// Setting IsFocused or Act repaints at once, through the overridden Refresh, which also
        /// resets text and colour.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                return this._IsFocused;
            }
            set
            {
                this._IsFocused = value;
                this.Refresh();
            }
        }

        public ViewEntity Act
        {
            get
            {
                return this._Act;
            }
            set
            {
                this._Act = value;
                this.Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            RectBorder border;

            border = RectBorder.Full;

            // Act is expected to wrap an EnVCGradeFixedLsnAct.
            if (this.Act != null && (this.Act.Value as EnVCGradeFixedLsnAct).IsDblLessonAct)
            {
                var actTime = (this.Act.Value as EnVCGradeFixedLsnAct).Time;

                // A double lesson covers two cells. The cell at the lesson's own Time drops the
                // edge toward the next one, and the other drops the edge facing back, so the pair
                // draws as one box. That edge is right/left when the periods are columns (节次为列),
                // bottom/top otherwise.
                if (actTime == this.Time)
                {
                    border = this.StyleMng.UICfg.SectionsOrderIsColumn ? RectBorder.Full & ~RectBorder.Right : RectBorder.Full & ~RectBorder.Bottom;
                }
                else
                {
                    border = this.StyleMng.UICfg.SectionsOrderIsColumn ? RectBorder.Full & ~RectBorder.Left : RectBorder.Full & ~RectBorder.Top;
                }
            }

            DrawComm.DrawBorder_3D(this, e.Graphics, border);
            base.OnPaint(e);
        }

        public override void Refresh()
        {
            if (this.Act == null)
                this.Text = null;
            else
            {
                this.Text = this.StyleMng.UICfg.Squad_CourseIsShortName ? this.Act.ShortName : this.Act.Name;
            }

            if (this.IsFocused)
                this.BackColor = this.StyleMng.ColorCfg.LikeFocusedBackColor;
            else
                this.BackColor = ColorConfig.DefaultBackColor;
            base.Refresh();
        }

        /// <summary>
        /// The font made at the last resize; the next resize disposes it
        /// </summary>
        private Font SizedFont;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // A new bold font is made on every size change, sized from the height only; the one
            // it replaces is disposed.
            Font last = SizedFont;
            this.Font = SizedFont = new Font(this.Font.FontFamily, DrawComm.SuitFontSize(this.Height, this.StyleMng.UICfg.Squad_TeacherIsShow ? 2 : 1), FontStyle.Bold);
            if (last != null) last.Dispose();
        }
    }
}
