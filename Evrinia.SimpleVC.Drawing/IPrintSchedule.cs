/*
 * Contract for drawing a schedule onto a print page inside a given rectangle.
 */
using System.Drawing.Printing;
using System.Drawing;

namespace Evrinia.SimpleVC.Drawing
{
    public interface IPrintSchedule
    {
        void Print(PrintDocument Doc, Graphics graphics, Rectangle rect);
    }
}
