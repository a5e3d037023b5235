/*
 * Declares what a host form calls on a schedule view: the entity it works on, moving focus to a
 * time, and two reloads, one resetting cell states and one also loading data.
 */
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 供上层Form使用的所有接口
    /// </summary>
    public interface IScheduleFm
    {
        ISlnEntity Entity { get; }

        void SetFocuseTime(VcTime time);

        /// <summary>
        /// 重设课程表所有格子的状态（不加载数据）
        /// </summary>
        void ReLoadSchedule();

        /// <summary>
        /// 加载课程表所有格子的数据（重设所有格子的状态和规则的冲突状态）
        /// </summary>
        void ReLoadScheduleData();    
    }
}
