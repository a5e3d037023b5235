/*
 * A plain Label used for the schedule header cells, with auto-sizing turned off so ScheduleGrid
 * can set its bounds, plus centred text and a sunken 3D border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 屏幕上的课表表头格子（星期、节、次序）
    /// </summary>
    public class ScheduleBorderCell : Label, IScheduleBorderCell
    {
        public ScheduleBorderCell()
        {
            AutoSize = false;
            TextAlign = ContentAlignment.MiddleCenter;
            BorderStyle = BorderStyle.Fixed3D;
        }
    }
}
