/*
 * A printed lesson cell that adds text and view settings to PrtMatterCell and draws itself as an
 * outlined box with the text centred inside.
 */
using System.Drawing;

namespace Evrinia.SimpleVC.Drawing
{
    public class PrtMatterCellSqd : PrtMatterCell
    {
        string _Text;
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        Evrinia.SimpleVC.Model.ScheduleViewCfg _Config;
        /// <summary>
        /// 打印设置
        /// </summary>
        public Evrinia.SimpleVC.Model.ScheduleViewCfg Config
        {
            get { return _Config; }
            set { _Config = value; }
        }

        public override void Draw(Graphics graphics)
        {
            Rectangle rect = new Rectangle(Left, Top, this.Width, this.Height);
            graphics.DrawRectangle(DrawComm.PrintPen, rect);
            // Empty cells get only the outline. Otherwise the font is sized for two lines when
            // teachers are shown, else one, so Config must be set before Draw is called.
            if (!string.IsNullOrEmpty(Text))
                using (Font font = new Font("宋体",
                    DrawComm.SuitFontSize(rect.Height, Config.Squad_TeacherIsShow ? 2 : 1),
                    FontStyle.Regular))
                    graphics.DrawString(Text, font, Brushes.Black, rect, DrawComm.PrintTextFormat);
        }
    }
}
