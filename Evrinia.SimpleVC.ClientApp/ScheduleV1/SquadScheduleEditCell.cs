/*
 * A label that shows one time slot of a class timetable. It paints text, colours and a 3D border
 * from its assigned act, rule, clash flag and state. Each setter for State, IsClash, Rule and
 * ViewAct calls Refresh, which rebuilds the text and colours and then repaints. A double lesson
 * covers two cells, so painting chooses a border side that depends on which of the two cells this
 * one is. Resizing builds a new bold font so that the text lines fit the cell height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TorsaRen;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using System.Windows.Forms.VisualStyles;
using System.Data;

namespace Evrinia.SimpleVC.ClientApp.ScheduleV1
{
    public class SquadScheduleEditCell : Label, IScheduleCell
    {
        #region 属性

        private SquadScheduleEditCellState _State;

        private bool _IsClash;
        private AbsRule _Rule;

        private ViewSquadLessonAct _ViewAct;

        /// <summary>
        /// Supplies colour and layout settings; Refresh, OnPaint and OnSizeChanged dereference it,
        /// so it must not be null.
        /// </summary>
        private ViewStyleMng StyleMng
        {
            get;
            set;
        }

        /// <summary>
        /// The slot this cell shows; it is set once in the constructor and used to check each
        /// assigned act.
        /// </summary>
        public VcTime Time
        {
            get;
            private set;
        }

        public SquadScheduleEditCellState State
        {
            get { return _State; }
            set
            {
                _State = value;
                Refresh();
            }
        }

        public bool IsClash
        {
            get { return _IsClash; }
            set 
            { 
                _IsClash = value;
                Refresh();
            }
        }

        public AbsRule Rule
        {
            get { return _Rule; }
            set 
            { 
                _Rule = value;
                Refresh();
            }
        }

        public ViewSquadLessonAct ViewAct
        {
            get { return _ViewAct; }
            set
            {
                _ViewAct = value;
                // A null act is accepted without a check. Otherwise the act must sit at this
                // cell's time, or be a double lesson whose Time.GetNext() equals this cell's time;
                // that is, the act's own cell or the cell right after it. Any other time throws.
                if (_ViewAct != null)
                    if (_ViewAct.Value.TimeValue != Time.Int32Value)
                        if (!_ViewAct.Value.IsDblLessonAct || (_ViewAct.Value.IsDblLessonAct && _ViewAct.Value.Time.GetNext() != Time))
                            throw new Exception("Act的时间与本Cell时间不一致！");
                Refresh();
            }
        }

        #endregion

        #region 构造
        public SquadScheduleEditCell(ViewStyleMng styleMng, VcTime time)
        {
            StyleMng = styleMng;
            Time = time;
            this.AutoSize = false;
            //基础性显示
            this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BorderStyle = BorderStyle.None;
        }
        #endregion


        protected override void OnPaint(PaintEventArgs e)
        {
            RectBorder b = RectBorder.None;
            // For a double lesson, the cell at the act's own time gets Bottom or Right, and the
            // following cell gets Top or Left, depending on SectionsOrderIsColumn.
            if (ViewAct != null && ViewAct.Value.IsDblLessonAct)
            {
                VcTime actTime = ViewAct.Value.Time;
                if (actTime == Time)
                {
                    b = StyleMng.UICfg.SectionsOrderIsColumn ? RectBorder.Bottom : RectBorder.Right;
                }
                else
                {
                    b = StyleMng.UICfg.SectionsOrderIsColumn ? RectBorder.Top : RectBorder.Left;
                }
            }
            // The border is drawn before base painting, so the label text is drawn over it.
            DrawComm.DrawBorder_3D(this, e.Graphics, b);
            base.OnPaint(e);
        }

        public override void Refresh()
        {
            // An empty slot shows "***" only in the plain dropTarget state. An act's text gets the
            // prefix θ when it is locked, else ⊙ when it is fixed, and its lines are joined with
            // CRLF.
            if (ViewAct == null)
                Text = State == SquadScheduleEditCellState.dropTarget ? "***" : "";
            else
                Text = (ViewAct.Value.IsLocked ? "θ " : (ViewAct.Value.IsFixed ? "⊙ " : null))
                    + ViewBuilder.BuildText(ViewAct, typeof(EnVCSquad), StyleMng.UICfg , "\r\n");

            // A clash colour takes precedence over the rule colour. The dropTargetAndlikeIt state
            // skips this because its case below inverts the colours: the rule colour becomes the
            // background and the default back colour becomes the text.
            if (State != SquadScheduleEditCellState.dropTargetAndlikeIt)
            {
                if (IsClash)
                    ForeColor = StyleMng.ColorCfg.ClashColor;
                else
                    ForeColor = StyleMng.ColorCfg.AdvantageToColor(Rule);
            }

            switch (State)
            {
                case SquadScheduleEditCellState.common:
                    BackColor = ColorConfig.DefaultBackColor;
                    break;
                case SquadScheduleEditCellState.focused:
                    BackColor = StyleMng.ColorCfg.FocusedBackColor;
                    break;
                case SquadScheduleEditCellState.likeFocused:
                    BackColor = StyleMng.ColorCfg.LikeFocusedBackColor;
                    break;
                case SquadScheduleEditCellState.dropTarget:
                    BackColor = ColorConfig.DefaultBackColor;
                    break;
                case SquadScheduleEditCellState.dropTargetAndlikeIt:
                    ForeColor = ColorConfig.DefaultBackColor;
                    BackColor = StyleMng.ColorCfg.AdvantageToColor(Rule);
                    break;
                default:
                    break;
            }

            // The base call repaints the control, so OnPaint sees the state that was just set.
            base.Refresh();
        }

        /// <summary>
        /// The font made at the last resize; the next resize disposes it
        /// </summary>
        private Font SizedFont;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The font size is recomputed from the cell height and the number of text lines, so
            // the lesson text keeps fitting after a resize; the font it replaces is disposed.
            Font last = SizedFont;
            this.Font = SizedFont = new Font(Font.FontFamily, DrawComm.SuitFontSize(this.Height,
                   ViewBuilder.GetTextLineNum(typeof(EnVCSquad), StyleMng.UICfg)), FontStyle.Bold);
            if (last != null) last.Dispose();
        }



        /// <summary>
        /// These explicit IScheduleCell members forward to the Label's own properties, so code that
        /// lays out cells through the interface moves, sizes and shows the real control.
        /// </summary>
        bool IScheduleCell.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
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
    }
}
