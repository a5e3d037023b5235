/*
 * Caches each grade's fixed-lesson activities in two parallel lists: the stored values and a
 * cloned copy the UI edits. GetGradeFixedLesson builds both lists on first request from the
 * grade's lesson definitions, filling times from stored fixed activities, and later calls return
 * the same editing list. ConvertToView turns an editing list into display rows. IsChanged compares
 * the two lists, and Save writes only changed grades back through LessonMng, then drops them from
 * the cache so the next request reloads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evrinia.SimpleVC.Model;
using TorsaRen;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Drawing;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级固定课程管理者。
    /// </summary>
    public class GradeFixedLsnMng
    {
          /// <summary>
          /// Holds one grade's stored and editing lists. They are built together with the same
          /// count and order, so index i in each refers to the same activity.
          /// </summary>
          private class GradeLessonFixedItem
          {
                /// <summary>
                /// 年级。
                /// </summary>
                public EnVCGrade Grade { get; set; }

                /// <summary>
                /// 当前的固定课程活动列表。
                /// </summary>
                public IList<EnVCGradeFixedLsnAct> ActList { get; set; }

                /// <summary>
                /// 正在编辑的固定课程活动列表。
                /// </summary>
                public IList<EnVCGradeFixedLsnAct> ActListInEditing { get; set; }


                /// <summary>
                /// 当前的固定课程活动列表是否有修改。
                /// </summary>
                public bool IsChanged
                {
                    get
                    {
                        int i;
                        // Compares pairs by position and checks only Time. The loop bound comes
                        // from ActList, so an editing list with a different length is not detected
                        // as a change.
                        for (i = 0; i < ActList.Count; i++)
                        {
                            if (ActListInEditing[i].Time != ActList[i].Time) return true;
                        }
                        return false;
                    }
                }
          }

          /// <summary>
          /// 年级的当前固定课程 => 正在编辑的固定课程。
          /// </summary>
          IDictionary<EnVCGrade, GradeLessonFixedItem> Data { get; set; }

        /// <summary>
        /// 构造缺省实例。
        /// </summary>
        public GradeFixedLsnMng()
        {
            // Starts empty. A grade is added by its first GetGradeFixedLesson call and removed by
            // a successful Save.
            Data = new Dictionary<EnVCGrade, GradeLessonFixedItem>();           
        }




        /// <summary>
        /// 获取年级的固定课程活动列表。
        /// </summary>
        /// <returns>返回的固定课程活动列表是在编辑的新值。</returns>
        public IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade)
        {
            // A null grade gets a new empty list that is not cached, so edits made to it are never
            // seen by IsChanged or Save.
            if (grade == null) return new List<EnVCGradeFixedLsnAct>();

            GradeLessonFixedItem item;
            // On a cache hit the same editing list is returned, so edits made by callers stay in
            // place until Save.
            if (Data.TryGetValue(grade, out item))
            {
                return item.ActListInEditing;
            }

            //数据库中的信息
            IList<EnVCGradeLesson> lsns = VCApp.BizLogic.LessonMng.GetGradeLesson(grade);

            IList<EnVCGradeFixedLsnAct> acts = 
                VCApp.BizLogic.LessonMng.GetGradeFixedLesson(grade);

            //生成年级的固定课表信息
            item = new GradeLessonFixedItem() { ActList = new List<EnVCGradeFixedLsnAct>(), ActListInEditing = new List<EnVCGradeFixedLsnAct>() };


            // Each lesson expands into activities, and a double activity uses two of
            // LessonActCount. Example: LessonActCount 5 and DblLessonActCount 2 give k=0 double,
            // k=2 double, then k=4 single (4 < 4 is false), so three activities.
            foreach(EnVCGradeLesson gradeLsn in lsns)
            {             
                for (int k = 0; k < gradeLsn.LessonActCount; )
                {
                    EnVCGradeFixedLsnAct act = new EnVCGradeFixedLsnAct() 
                    { 
                        GradeLessonId = gradeLsn.AutoId,
                        IsDblLessonAct = (k < gradeLsn.DblLessonActCount * 2)
                    };

                    k += (act.IsDblLessonAct ? 2 : 1);


                    //判断数据库是否有定义该重复课程
                    int found = SGLinq.IndexOf(acts, x => (
                        x.GradeLessonId == gradeLsn.AutoId && 
                        x.IsDblLessonAct == act.IsDblLessonAct));

                    // A matched stored activity is removed from acts. A second activity of the
                    // same lesson and kind then matches the next stored entry instead of the same
                    // one. Activities with no match keep the default time.
                    if (found >= 0)
                    {
                        act.TimeValue = acts[found].Time.Int32Value;
                        acts.RemoveAt(found);
                    }
                    
                    
                    item.ActList.Add(act);
                }
            }

            // The editing list gets clones, so edits through it leave ActList as the baseline for
            // IsChanged.
            foreach (EnVCGradeFixedLsnAct x in item.ActList) 
                item.ActListInEditing.Add(x.Clone());

            Data.Add(grade, item);

            return item.ActListInEditing;
        }



        /// <summary>
        /// 将固定课程活动列表转换为视图实体列表。
        /// </summary>
        public IList<ViewEntity> ConvertToView(IList<EnVCGradeFixedLsnAct> values)
        {
            IList<EnVCGradeLesson> lsns = VCApp.BizLogic.LessonMng.ListGradeLesson();
            Dictionary<long, EnVCGradeLesson> lsnById = SGLinq.ToDictionary<long, EnVCGradeLesson>(lsns, x => x.AutoId);

            List<ViewEntity> r = new List<ViewEntity>();

            foreach (EnVCGradeFixedLsnAct x in values)
            {
                // Throws KeyNotFoundException if an activity refers to a lesson id missing from
                // ListGradeLesson.
                EnVCGradeLesson lsn = lsnById[x.GradeLessonId];
                EnVCCourse course = VCApp.BizLogic.BaseDataMng.BaseDataProvider.TryGetCourse(lsn.CourseId);
                r.Add(new ViewEntity()
                {
                    TheTypeText = x.IsDblLessonAct?"连堂" : null,
                    Name = course.Name,
                    ShortName = course.ShortName,
                    Sequence = course.Sequence,
                    Value = x
                });
            }

            return r;
        }


        /// <summary>
        /// 年级固定课程活动是否有修改。
        /// </summary>
        public bool IsChanged
        {
            get
            {
                // True as soon as any cached grade has an edited time. Grades that were never
                // loaded count as unchanged.
                foreach (var x in Data.Values)
                {
                    if (x.IsChanged) return true;
                }
                return false;
            }
        }


        /// <summary>
        /// 保存。
        /// </summary>
        public ValueText<bool> Save()
        {
            // Saved grades are collected here and removed after the loop, because removing from a
            // Dictionary while enumerating it would throw.
            List<EnVCGrade> chged = new List<EnVCGrade>();

            foreach (KeyValuePair<EnVCGrade, GradeLessonFixedItem> x in Data)
            {
                if (x.Value.IsChanged)
                {
                    ValueText<bool> r = VCApp.BizLogic.LessonMng.SetGradeFixedLesson(x.Key, x.Value.ActListInEditing);
                    if (r.Value) chged.Add(x.Key);
                    else
                    {
                        // On the first failure the whole cache is dropped, discarding unsaved
                        // edits for every grade. Grades saved earlier in the loop stay saved. The
                        // failing result is returned unchanged.
                        Data = new Dictionary<EnVCGrade, GradeLessonFixedItem>();
                        return r;
                    }
                }
            }

            // Only saved grades leave the cache, so their next request rebuilds them from the
            // stored values.
            foreach(EnVCGrade x in chged) 
            Data.Remove(x);

            return new ValueText<bool>(true);
        }
    }
}
