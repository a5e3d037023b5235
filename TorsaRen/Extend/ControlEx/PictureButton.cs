using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    /// <summary>
    /// 图片按钮：图片下方以TextColor显示Text，鼠标悬停时加框
    /// </summary>
    public class PictureButton : PictureBox
    {
        private Color mTextColor = Color.Black;
        private bool Hot;

        public Color TextColor
        {
            get { return mTextColor; }
            set { mTextColor = value; Invalidate(); }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            int h = Font.Height + 4;
            var textRect = new Rectangle(0, Height - h - Padding.Bottom, Width, h);
            TextRenderer.DrawText(pe.Graphics, Text, Font, textRect, Enabled ? TextColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            if (Hot && Enabled)
                ControlPaint.DrawBorder(pe.Graphics, ClientRectangle, SystemColors.Highlight, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            Hot = true;
            Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            Hot = false;
            Invalidate();
        }
    }
}
