/*
 * Describes a schedule cell bound to one VcTime slot; the time is read-only, while colour,
 * visibility, position and size are settable.
 */
using System.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    public interface IScheduleCell
    {
        VcTime Time { get; }

        /// <summary>
        /// 背景色
        /// </summary>
        System.Drawing.Color BackColor { get; set; }

        bool Visible { get; set; }

        int Left { get; set; }

        int Top { get; set; }

        int Height { get; set; }

        int Width { get; set; }
    }
}
