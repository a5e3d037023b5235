using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 创建IScheduleBorderCell的方法
    /// </summary>
    public delegate IScheduleBorderCell dlgNewBorderCell();

    /// <summary>
    /// 创建ScheduleCell的方法
    /// </summary>
    /// <param name="time">时间</param>
    /// <returns></returns>
    public delegate IScheduleCell dlgNewScheduleCell(VcTime time);
}
