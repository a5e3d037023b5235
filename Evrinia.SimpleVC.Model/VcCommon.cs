/*
 * Holds constants shared by the scheduling model.
 */
namespace Evrinia.SimpleVC.Model
{
    public static class VcCommon
    {
        /// <summary>
        /// 排课的默认尝试次数（VcSchedulePara.ScheduleAttempts）
        /// </summary>
        public const int DefaultScheduleAttempts = 10;
    }
}
