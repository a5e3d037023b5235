/*
 * Groups one displayed entity with the solution it belongs to, the lesson-by-time matrix computed
 * for it and its flat list of lessons. The class only stores these four values through plain
 * properties and does no computing or checking, so callers fill them and keep them consistent.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    public class EntitySchedule<T> where T : IViewEntity
    {
        VcSolution _Solution;
        /// <summary>
        /// 排课方案
        /// </summary>
        public VcSolution Solution
        {
            get { return _Solution; }
            set { _Solution = value; }
        }

        T _Entity;
        /// <summary>
        /// 实体
        /// </summary>
        public T Entity
        {
            get { return _Entity; }
            set { _Entity = value; }
        }

        VcTimeValueMatrix<ViewSquadLesson> _Schedule;
        /// <summary>
        /// 计算出来的矩阵
        /// </summary>
        public VcTimeValueMatrix<ViewSquadLesson> Schedule
        {
            get { return _Schedule; }
            set { _Schedule = value; }
        }

        IList<ViewSquadLesson> _LessonList;
        public IList<ViewSquadLesson> LessonList
        {
            get { return _LessonList; }
            set { _LessonList = value; }
        }
    }
}
