/*
 * Shared helpers for schedule views. Two methods build an entity's per-time schedule from the
 * engine's schedule bag: one with every lesson act at each time, and one with a single lesson per
 * time for printing. The others choose a text style type, and check or close sibling schedule
 * windows under the same MDI parent.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 课表界面的公用方法
    /// </summary>
    public static class ScheduleFmComm
    {
        /// <summary>
        /// 实体的课表：每个时间上的课节（含未保存的调整）；实体已不存在时返回null
        /// </summary>
        public static VcTimeValueMatrix<List<ViewSquadLessonAct>> GetSchedule(ISlnEntity entity)
        {
            Bag_Schedule<ISlnEntity> bag = entity == null ? null : VCApp.BizLogic.Engine.GetScheduleBag(entity);
            // A null entity or a missing bag gives null, so callers must check before indexing.
            if (bag == null)
                return null;
            IDataProviderBaseData bd = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            var rt = new VcTimeValueMatrix<List<ViewSquadLessonAct>>();
            // Every time of the current solution gets a list, empty when the bag has nothing
            // there. The result can therefore be indexed at any time without a null check.
            foreach (VcTime time in new VcSolution(VCApp.BizLogic.NowSolution).EachTime())
            {
                var acts = new List<ViewSquadLessonAct>();
                if (bag.Schedule[time] != null)
                    foreach (VcLsnAct act in bag.Schedule[time])
                        acts.Add(new ViewSquadLessonAct(bd, act));
                rt[time] = acts;
            }
            return rt;
        }

        /// <summary>
        /// 打印用的实体课表
        /// </summary>
        public static EntitySchedule<IViewEntity> GetPrintSchedule(IViewEntity entity)
        {
            // Unlike GetSchedule, a missing bag does not give null.
            Bag_Schedule<ISlnEntity> bag = VCApp.BizLogic.Engine.GetScheduleBag(entity);
            IDataProviderBaseData bd = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            var rt = new EntitySchedule<IViewEntity>
            {
                Solution = new VcSolution(VCApp.BizLogic.NowSolution),
                Entity = entity,
                Schedule = new VcTimeValueMatrix<ViewSquadLesson>(),
                LessonList = new List<ViewSquadLesson>()
            };
            if (bag == null)
                return rt;
            foreach (EnVCSquadLesson lsn in bag.LessonList)
                rt.LessonList.Add(new ViewSquadLesson(bd, lsn));
            foreach (VcTime time in rt.Solution.EachTime())
                if (bag.Schedule[time] != null && bag.Schedule[time].Count > 0)
                    rt.Schedule[time] = new ViewSquadLesson(bd, bag.Schedule[time][0].SquadLesson);
            return rt;
        }

        /// <summary>
        /// 课表格子文本的样式类别：班级、教师按其类别，其余（课程、场地）按场地
        /// </summary>
        public static System.Type TextType(ISlnEntity entity)
        {
            // A course or a classroom entity both give typeof(EnVCClassroom). A teacher gives
            // typeof(EnVCTeacher).
            return entity is EnVCSquad || entity is EnVCTeacher ? entity.GetType() : typeof(EnVCClassroom);
        }

        /// <summary>
        /// 是否同类课表界面中最后一个（仅最后一个保存界面布局）
        /// </summary>
        public static bool IsLastThisScheduleFm(Form form)
        {
            // A form outside an MDI parent has no siblings and so counts as last.
            if (form.MdiParent == null)
                return true;
            foreach (Form other in form.MdiParent.MdiChildren)
                if (other != form && other.GetType() == form.GetType() && !other.IsDisposed)
                    return false;
            return true;
        }

        /// <summary>
        /// 关闭其它所有课表界面
        /// </summary>
        public static void CloseOtherScheduleFm(Form form)
        {
            if (form.MdiParent == null)
                return;
            foreach (Form other in form.MdiParent.MdiChildren)
                if (other != form && other is IScheduleFm)
                    other.Close();
        }
    }
}
