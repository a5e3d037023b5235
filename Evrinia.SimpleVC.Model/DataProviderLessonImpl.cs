/*
 * Loads the lesson data of a schedule into a container, either built from a reader or handed in
 * directly, and builds lookup tables keyed by AutoId so grade lessons, squad lessons and lesson
 * acts can be fetched by id. Fixed lesson acts are also grouped by the GradeId of the grade lesson
 * they point to. ReLoad must run before any lookup, since the TryGet and GetGradeFixedLessonActs
 * methods read only the dictionaries it fills. The List methods return copies, while the Each
 * methods enumerate the container's lists directly.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.K12EM.Model;
using TorsaRen.BizStruts;

namespace Evrinia.SimpleVC.Model
{
    public class DataProviderLessonImpl : IDataProviderLesson
    {
        /// <summary>
        /// 使用Reader实现依赖关系
        /// </summary>
        /// <param name="reader"></param>
        public DataProviderLessonImpl(ISlnDataReader reader)
        {
            Reader = reader;
            ReLoad();
        }
        /// <summary>
        /// Uses the given container as is; Reader stays null here, so ReLoad only rebuilds the
        /// indexes over this same container.
        /// </summary>
        public DataProviderLessonImpl(DataContainerLesson dataContainer)
        {
            DataContainer = dataContainer;
            ReLoad();
        }

        #region --辅助逻辑访问字段--
  
        /// <summary>
        /// 年级班级固定课索引
        /// </summary>
        private IDictionary<long, EnVCGradeLesson> GradeLessonDict;
        private IDictionary<long, EnVCSquadLesson> SquadLessonDict;
        private IDictionary<long, EnVCLessonAct> LessonActDict;
        /// <summary>
        /// Fixed lesson acts grouped by grade id; ReLoad fills it by resolving each act's grade
        /// lesson first.
        /// </summary>
        private IDictionary<long, IList<EnVCGradeFixedLsnAct>> GradeIdToFixedLsnDict;
        #endregion --辅助逻辑访问字段--

        #region ReLoad,无参数据容器准备

        private ISlnDataReader Reader;
        private DataContainerLesson DataContainer;
        /// <summary>
        /// 重新载入！！
        /// </summary>
        public void ReLoad()
        {
            // With a reader, each call builds a fresh container so new data is read; without one,
            // the existing container is only re-indexed.
            if (Reader != null)
                DataContainer = new DataContainerLesson(Reader);
               
            GradeLessonDict = ListDictionary<long, EnVCGradeLesson>.GetEfficientDict(DataContainer.GradeLessonList.Count);
            SquadLessonDict = ListDictionary<long, EnVCSquadLesson>.GetEfficientDict(DataContainer.SquadLessonList.Count);
            LessonActDict = ListDictionary<long, EnVCLessonAct>.GetEfficientDict(DataContainer.LessonActList.Count);
            GradeIdToFixedLsnDict = new ListDictionary<long, IList<EnVCGradeFixedLsnAct>>();

            // Add assumes AutoId is unique within each list.
            foreach (EnVCGradeLesson item in DataContainer.GradeLessonList)
                GradeLessonDict.Add(item.AutoId, item);

            foreach (EnVCSquadLesson item in DataContainer.SquadLessonList)
                SquadLessonDict.Add(item.AutoId, item);

            foreach (EnVCLessonAct item in DataContainer.LessonActList)
                LessonActDict.Add(item.AutoId, item);

            IList<EnVCGradeFixedLsnAct> glst;
            EnVCGradeLesson gls;
            // Must run after GradeLessonDict is filled, because each fixed act reaches its grade
            // through TryGetGradeLesson; every GradeLessonId must name a loaded grade lesson,
            // since gls.GradeId is read without a null check.
            foreach (EnVCGradeFixedLsnAct item in DataContainer.GradeFixedLessonList)
            {
                gls = TryGetGradeLesson(item.GradeLessonId);
                if (!GradeIdToFixedLsnDict.TryGetValue(gls.GradeId, out glst))
                {
                    glst = new List<EnVCGradeFixedLsnAct>();
                    GradeIdToFixedLsnDict.Add(gls.GradeId, glst);
                }
                glst.Add(item);
            }
        }


        #endregion ReLoad,无参数据容器准备
        public IList<EnVCGradeFixedLsnAct> GetGradeFixedLessonActs(EnVCGrade grade)
        {
            IList<EnVCGradeFixedLsnAct> rt;
            GradeIdToFixedLsnDict.TryGetValue(grade.AutoId, out rt);
            // A grade with no fixed acts gives null, not an empty list; otherwise a copy is
            // returned so callers cannot change the cached group.
            return rt == null ? null : new List<EnVCGradeFixedLsnAct>(rt);
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing; the squad lesson and lesson act
        /// lookups below work the same way.
        /// </summary>
        public EnVCGradeLesson TryGetGradeLesson(long id)
        {
            EnVCGradeLesson rt;
            GradeLessonDict.TryGetValue(id, out rt);
            return rt;
        }

        public EnVCSquadLesson TryGetSquadLesson(long id)
        {
            EnVCSquadLesson rt;
            SquadLessonDict.TryGetValue(id, out rt);
            return rt;
        }
        public EnVCLessonAct TryGetLessonAct(long id)
        {
            EnVCLessonAct rt;
            LessonActDict.TryGetValue(id, out rt);
            return rt;
        }

        /// <summary>
        /// Yields the stored items without copying; the List variants below return snapshot copies
        /// instead.
        /// </summary>
        public IEnumerable<EnVCGradeLesson> EachGradeLesson()
        {
            foreach (EnVCGradeLesson item in DataContainer.GradeLessonList)
                yield return item;
        }

        public IEnumerable<EnVCSquadLesson> EachSquadLesson()
        {
            foreach (EnVCSquadLesson item in DataContainer.SquadLessonList)
                yield return item;
        }

        public IEnumerable<EnVCLessonAct> EachSquadLessonAct()
        {
            foreach (EnVCLessonAct item in DataContainer.LessonActList)
                yield return item;
        }
        
        public IList<EnVCGradeLesson> ListGradeLesson()
        {
            return new List<EnVCGradeLesson >(DataContainer.GradeLessonList);
        }

        public IList<EnVCSquadLesson> ListSquadLesson()
        {
            return new List<EnVCSquadLesson>(DataContainer.SquadLessonList);
        }

        public IList<EnVCLessonAct> ListSquadLessonAct()
        {
            return new List<EnVCLessonAct>(DataContainer.LessonActList);
        }


        /// <summary>
        /// Common lessons are the squad lessons with GradeLessonId 0; the Each variant returns a
        /// lazy query that is evaluated again on every enumeration.
        /// </summary>
        public IList<EnVCSquadLesson> ListCommonLsn()
        {
            return DataContainer.SquadLessonList.Where(x => x.GradeLessonId == 0).ToList();
        }

        public IEnumerable<EnVCSquadLesson> EachCommonLsn()
        {
            return DataContainer.SquadLessonList.Where(x => x.GradeLessonId == 0);
        }

        /// <summary>
        /// Complement of ListCommonLsn: squad lessons whose GradeLessonId is nonzero.
        /// </summary>
        public IList<EnVCSquadLesson> ListNotCommonLsn()
        {
            return DataContainer.SquadLessonList.Where(x => x.GradeLessonId != 0).ToList();
        }

        public IEnumerable<EnVCSquadLesson> EachNotCommonLsn()
        {
            return DataContainer.SquadLessonList.Where(x => x.GradeLessonId != 0);
        }


    }
}
