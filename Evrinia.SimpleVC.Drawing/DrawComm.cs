/*
 * Holds shared static drawing resources for printed schedules: a black 1-pixel pen, a black
 * 2-pixel border pen, a centred text format and a stripe colour, all created once in the static
 * constructor. SuitFontSize derives a font size from a box height and a line count. DrawBorder_3D
 * gives an IScheduleCell a raised look by drawing white top and left lines and black right and
 * bottom lines, selected through RectBorder flags.
 */
using System.Drawing;
using System.Media;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 绘图基本参数
    /// </summary>
    public class DrawComm
    {
        public static Pen PrintPen;

        public static Pen PrintBorderPen;

        public static StringFormat PrintTextFormat;

        public static Color GridStripeColor;

        static DrawComm()
        {
            PrintPen = new Pen(Color.Black, 1);
            PrintBorderPen = new Pen(Color.Black, 2);
            GridStripeColor = Color.AliceBlue;

            // Centred both ways so text drawn into a cell rectangle sits in its middle.
            PrintTextFormat = new StringFormat();
            PrintTextFormat.Alignment = StringAlignment.Center;
            PrintTextFormat.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// 计算合适的字体大小。
        /// </summary>
        /// <param name="height">容器高度</param>
        /// <param name="textLine">文字的行数</param>
        /// <returns>字体大小</returns>
        public static float SuitFontSize(double height, int textLine)
        {
            // Divides the height among the text lines plus 2.5 lines of spare room, e.g. height
            // 100 with 2 lines gives 100/4.5 ≈ 22.2; results of 5 or less become 5, so tiny cells
            // still get a usable font.
            float fsize = (float)(height / (textLine + 2.5));
            return fsize > 5 ? fsize : 5;
        }

        #region 绘制2D边线
        /// <summary>
        /// 绘制2D边线
        /// </summary>
        /// <param name="control">被绘制的控件</param>
        /// <param name="g">设备坏境</param>
        /// <param name="border">边界的位置标识</param>
        public static void DrawBorder_3D(IScheduleCell control, Graphics g, RectBorder border)
        {
            // Lines start from origin 0,0, so g is expected to address the cell's own surface
            // rather than a parent's.
            Rectangle rect = new Rectangle(0, 0, control.Width, control.Height);
            Pen whitePen = new Pen(Color.White, 1.0f);
            // Each edge is tested separately, so any combination such as Left|Bottom draws just
            // those sides, and Full draws all four.
            if ((border & RectBorder.Left) != 0)
                g.DrawLine(whitePen, 0, 0, 0, rect.Height - 2);
            if ((border & RectBorder.Top) != 0)
                g.DrawLine(whitePen, 0, 0, rect.Width - 2, 0);
            Pen blackPen = new Pen(Color.Black, 1.0f);
            if ((border & RectBorder.Right) != 0)
            {
                g.DrawLine(blackPen, rect.Width - 1, 0, rect.Width - 1, rect.Height - 1);
            }
            if ((border & RectBorder.Bottom) != 0)
            {
                g.DrawLine(blackPen, 0, rect.Height - 1, rect.Width - 1, rect.Height - 1);
            }
            // The pens are created on each call and disposed here once drawing is done.
            whitePen.Dispose();
            blackPen.Dispose();
        }
        #endregion
    }
}
