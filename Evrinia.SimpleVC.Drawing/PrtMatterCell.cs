/*
 * Draws one cell of a printed timetable. It fills the cell's rectangle with BackColor when a color
 * is set and then outlines it with the shared print pen.
 */
using System.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 打印的课表内容格子：细框线，有背景色时先填充
    /// </summary>
    public class PrtMatterCell : IScheduleCell
    {
        /// <summary>
        /// 时间
        /// </summary>
        public VcTime Time { get; set; }

        public Color BackColor { get; set; }

        public bool Visible { get; set; }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// 绘制
        /// </summary>
        public virtual void Draw(Graphics graphics)
        {
            Rectangle rect = new Rectangle(Left, Top, Width, Height);
            // An empty color skips the fill and leaves whatever is already drawn underneath.
            if (!BackColor.IsEmpty)
                using (SolidBrush brush = new SolidBrush(BackColor))
                    graphics.FillRectangle(brush, rect);
            // The border is drawn last so that the fill never covers it.
            graphics.DrawRectangle(DrawComm.PrintPen, rect);
        }
    }
}
