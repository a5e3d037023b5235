/*
 * Keeps a client-side cache of the current solution's lesson data and sends each change to the
 * server adapter first, updating the cache only when the server reports success. The cache is a
 * DataContainerLesson loaded by ReLoadBuf: in the constructor, and again after grade lessons or
 * grade fixed lessons are set, because the server renumbers those records. IsModified records that
 * a change was made since the last load. ActListIsModified marks the cached lesson activity list
 * as stale after common-lesson changes, so it is fetched again before it is next read or modified.
 * Per-squad and per-teacher lesson counts are computed from the cached squad lessons.
 */
using System;
using System.Collections.Generic;
using TorsaRen;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// Client implementation of ILessonMng_Client; every member reads the current solution from
    /// ThisModule, so it must be set before the cache is used.
    /// </summary>
    internal class LessonMngImpl : ILessonMng_Client
    {
        #region 属性及构造

        /// <summary>
        /// Backing field for LessonProvider: null until first requested, and reset by ReLoadBuf so
        /// the provider never wraps an old container.
        /// </summary>
        private IDataProviderLesson _LessonProvider;

        /// <summary>
        /// Host module supplying NowSolution, ServerAdapter, BaseDataMng and RuleGroupMng to every
        /// method here.
        /// </summary>
        internal VCClientBizLogicImpl ThisModule { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="thisModule">宿主模块</param>
        public LessonMngImpl(VCClientBizLogicImpl thisModule)
        {
            // Must be assigned before ReLoadBuf, which reads ThisModule.NowSolution and
            // ThisModule.ServerAdapter.
            ThisModule = thisModule;
            ReLoadBuf();
        }
        #endregion
        #region 年级课程
        /// <summary>
        /// 获取年级的课程，没有返回空集合
        /// </summary>
        /// <param name="grade"></param>
        /// <returns></returns>
        public IList<EnVCGradeLesson> GetGradeLesson(EnVCGrade grade)
        {
            // Matches on the grade's AutoId and returns a fresh list, so callers cannot add to or
            // remove from the cached list.
            var lst = LessonCtn.GradeLessonList.Where(x => x.GradeId == grade.AutoId);
            return lst.ToList();
        }
        /// <summary>
        /// 为年级设置课程，设置后都是锁定的
        /// </summary>
        /// <param name="values">课程信息的新值，注意OrderIndex可以为任意值，返回时会重新设置顺序</param>
        /// <returns>返回null则失败；成功则返回已设置的课程</returns>
        public ValueText<IList<EnVCGradeLesson>> SetGradeLesson(IList<EnVCGradeLesson> values)
        {
            // Stamps each entry with the current solution id before sending; a null collection is
            // passed to the server unchanged.
            if (values != null)
                foreach (var vv in values) vv.SolutionId = ThisModule.NowSolution.AutoId;
            var vt = ThisModule.ServerAdapter.LessonMng.SetGradeLesson(ThisModule.NowSolution, values);
            // The whole buffer is reloaded rather than patched because the server reassigns
            // OrderIndex. IsModified is set again after the reload, so the engine and the screens
            // hear of the change.
            if (vt.Value != null) { ReLoadBuf(); IsModified = true; }
            return vt;
        }
        #endregion
        #region 公共课

        /// <summary>
        /// 增加公共课, 时间锁定和未定课时数量都锁定
        /// </summary>
        /// <param name="value">公共课信息</param>
        /// <returns>Value返回null则失败；成功则返回已设置的课程</returns>
        public ValueText<EnVCSquadLesson> AddCommonLesson(EnVCSquadLesson value)
        {
            // value must not be null. The object cached below is the one returned by the server,
            // not the argument, so server-assigned fields such as AutoId are present in the cache.
            value.SolutionId = ThisModule.NowSolution.AutoId;
            var vt = ThisModule.ServerAdapter.LessonMng.AddCommonLesson(value);
            if (vt.Value != null)
            {
                LessonCtn.SquadLessonList.Add(vt.Value);        //加入课程数据缓存
                IsModified = true;
                // The cached activity list is marked stale so that ListSquadLessonAct or
                // ModifyLessonActStateAndTime refetches it from the server before use.
                ActListIsModified = true;
            }
            return vt;
        }

        /// <summary>
        /// 修改公共课信息，不可用于修改其它课
        /// </summary>
        /// <param name="value">修改后的课程</param>
        /// <returns></returns>
        public ValueText<bool> ModifyCommonLesson(EnVCSquadLesson value)
        {
            // Lessons from another solution are rejected before anything is sent to the server.
            if (!value.SolutionId.Equals(ThisModule.NowSolution.AutoId)) throw new Exception("SolutionId不正确");
            var vt = ThisModule.ServerAdapter.LessonMng.ModifyCommonLesson(value);
            if (vt.Value)
            {
                var index = LessonCtn.SquadLessonList.IndexOf(x => x.AutoId == value.AutoId);
                // The caller's object itself replaces the cached entry, so later edits to value by
                // the caller also change the cache.
                LessonCtn.SquadLessonList[index] = value;
                IsModified = true;
                ActListIsModified = true;
            }
            return vt;
        }

        /// <summary>
        /// 删除公共课（连带删除对应的课时活动）不可用于删除非公共课
        /// </summary>
        /// <param name="value">公共课（对象）</param>
        public void DeleteCommonLesson(EnVCSquadLesson value)
        {
            if (!value.SolutionId.Equals(ThisModule.NowSolution.AutoId)) throw new Exception("SolutionId不正确");
            // The server result is not returned, so a caller cannot tell whether the delete
            // succeeded; on failure the cache is left unchanged.
            var vt = ThisModule.ServerAdapter.LessonMng.DeleteCommonLesson(value);
            if (vt.Value)
            {
                var index = LessonCtn.SquadLessonList.IndexOf(x => x.AutoId == value.AutoId);
                LessonCtn.SquadLessonList.RemoveAt(index);
                IsModified = true;
                ActListIsModified = true;
            }
        }
        #endregion
        #region 排课和课程修改

        /// <summary>
        /// 安排教师, 如果批量请使用合理的集合, Teacher2 3 4 暂时无效不可用
        /// </summary>
        /// <param name="values">集合中的对象都需要有Teacher1Id以及AutoId属性</param>
        /// <returns></returns>
        public ValueText<bool> AppointLessonTeacher(List<EnVCSquadLesson> values)
        {
            if (values != null)
                foreach (var vv in values) vv.SolutionId = ThisModule.NowSolution.AutoId;
            var vt = ThisModule.ServerAdapter.LessonMng.AppointLessonTeacher(ThisModule.NowSolution ,values);
            if (vt.Value)
            {
                foreach (var vv in values)
                {
                    // Only Teacher1Id is copied into the cached lesson; the other fields of the
                    // cached entry stay as they were.
                    var lsn = LessonCtn.SquadLessonList.FirstOrDefault(x => x.AutoId == vv.AutoId);
                    lsn.Teacher1Id = vv.Teacher1Id;
                }
                // Only IsModified is set here; the cached activity list is not marked stale.
                IsModified = true;
            }
            return vt;
        }

        /// <summary>
        /// 安排教室, 如果批量请使用合理的集合
        /// </summary>
        /// <param name="values">集合中的对象都需要有Classroom1Id以及AutoId属性</param>
        /// <returns></returns>
        public ValueText<bool> AppointLessonClassroom(List<EnVCSquadLesson> values)
        {
            if (values != null)
                foreach (var vv in values) vv.SolutionId = ThisModule.NowSolution.AutoId;
            var vt = ThisModule.ServerAdapter.LessonMng.AppointLessonClassroom(ThisModule.NowSolution, values);
            if (vt.Value)
            {
                foreach (var vv in values)
                {
                    var lsn = LessonCtn.SquadLessonList.FirstOrDefault(x => x.AutoId == vv.AutoId);
                    // As with teachers, only Classroom1Id is copied into the matching cached
                    // lesson.
                    lsn.Classroom1Id = vv.Classroom1Id;
                }
                IsModified = true;
            }
            return vt;
        }

        /// <summary>
        /// 修改各课时活动
        /// </summary>
        /// <param name="values">课时活动（必须包含AutoId, TimeValue, IsLocked属性和合理的值）</param>
        /// <returns></returns>
        public ValueText<bool> ModifyLessonActStateAndTime(IList<EnVCLessonAct> values)
        {
            //先检查参数的正确性;
            foreach (var vv in values)
            {
                // Every act must belong to the current solution; one mismatch throws before the
                // server is called.
                if (!vv.SolutionId.Equals(ThisModule.NowSolution.AutoId)) throw new Exception("SolutionId不正确");
            }
            //检查并重载ActList
            if (ActListIsModified)
            {
                // The stale list is refetched before the server call, so the in-place updates
                // below apply to the server's current set of acts.
                LessonCtn.LessonActList = ThisModule.ServerAdapter.SolutionDataPacket.ListLessonActs(ThisModule.NowSolution).ToList();
                ActListIsModified = false;
            }
            var vt = ThisModule.ServerAdapter.LessonMng.ModifyLessonActStateAndTime(ThisModule.NowSolution, values);
            if (vt.Value)
            {
                // Indexes the new values by AutoId so each cached act is matched with one lookup.
                // Only TimeValue and IsLocked are copied, and values whose AutoId is not cached
                // are ignored.
                var dictValues = values.ToDictionary(x => x.AutoId);
                foreach (var vv in LessonCtn.LessonActList)
                {
                    if (dictValues.ContainsKey(vv.AutoId))
                    {
                        var newAct = dictValues[vv.AutoId];
                        vv.TimeValue = newAct.TimeValue;
                        vv.IsLocked = newAct.IsLocked;
                    }
                }
                IsModified = true;
            }
            return vt;
        }
        #endregion
        #region 年级固定课程

        /// <summary>
        /// 获取一个年级的固定课程，没有返回空集合
        /// </summary>
        /// <param name="grade"></param>
        /// <returns></returns>
        public IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade)
        {
            // Lessons of other grades map to the sentinel long.MinValue, so the set holds only
            // this grade's lesson ids plus that sentinel. Example: for grade 5 with lessons 11 and
            // 12, and lesson 13 in grade 6, the set is {11, 12, long.MinValue}.
            var gradeLsnIdSet = LessonCtn.GradeLessonList.ToHashSet(x => x.GradeId == grade.AutoId ? x.AutoId : long.MinValue);    //所有年级课程的ID
            var lst = LessonCtn.GradeFixedLessonList.Where(x => gradeLsnIdSet.Contains(x.GradeLessonId));
            return lst.ToList();
        }

        /// <summary>
        /// 设置年级固定课时的时间，先清除现有数据，再设置新数据！
        /// </summary>
        /// <param name="grade"></param>
        /// <param name="values">注意ID和OrderIndex可以为任意值，返回时会重新设置</param>
        /// <returns></returns>
        public ValueText<bool> SetGradeFixedLesson(EnVCGrade grade, IList<EnVCGradeFixedLsnAct> values)
        {
            // Grade fixed lessons are replaced wholesale on the server.
            var vt = ThisModule.ServerAdapter.LessonMng.SetGradeFixedLesson(grade ,values);
            // The cache is reloaded rather than patched because the server reassigns the ids and
            // OrderIndex of the new records.
            if (vt.Value) { ReLoadBuf(); IsModified = true; }
            return vt;
        }
        #endregion
        #region 查询、汇总和统计数据

        /// <summary>
        /// 统计各班级的课时数量
        /// </summary>
        /// <returns></returns>
        public IList<VcSqdLsnCountItem> ListSqdLsnCountItem()
        {
            // Index 0 holds normal lessons and index 1 holds every other LessonKind.
            Dictionary<long, int>[] countDict = new Dictionary<long, int>[] {new Dictionary<long, int>(), new Dictionary<long, int>()}; //统计课时数, 0, 1分别是正常课, 自习课; key是目标Id
            // Key 0 absorbs empty squad slots, so a lesson with fewer than six squads still adds
            // safely.
            countDict[0].Add(0L, 0); countDict[1].Add(0L, 0);  //未指定时Id为0
            foreach (var vv in ThisModule.BaseDataMng.BaseDataProvider.EachSquad())
            {
                countDict[0].Add(vv.AutoId, 0);
                countDict[1].Add(vv.AutoId, 0);
            }
            foreach (var vv in LessonCtn.SquadLessonList)
            {
                if (vv.LessonKind == LessonKind.Normal)
                {
                    // The lesson's activity count is added once per squad slot. Example:
                    // LessonActCount 4, Squad1Id 7, Squad2Id 8 and the other slots 0 gives squad 7
                    // +4, squad 8 +4 and key 0 +16. Every slot id must be 0 or a squad from
                    // EachSquad, or the lookup throws KeyNotFoundException.
                    countDict[0][vv.Squad1Id] += vv.LessonActCount;
                    countDict[0][vv.Squad2Id] += vv.LessonActCount;
                    countDict[0][vv.Squad3Id] += vv.LessonActCount;
                    countDict[0][vv.Squad4Id] += vv.LessonActCount;
                    countDict[0][vv.Squad5Id] += vv.LessonActCount;
                    countDict[0][vv.Squad6Id] += vv.LessonActCount;
                }
                else
                {
                    countDict[1][vv.Squad1Id] += vv.LessonActCount;
                    countDict[1][vv.Squad2Id] += vv.LessonActCount;
                    countDict[1][vv.Squad3Id] += vv.LessonActCount;
                    countDict[1][vv.Squad4Id] += vv.LessonActCount;
                    countDict[1][vv.Squad5Id] += vv.LessonActCount;
                    countDict[1][vv.Squad6Id] += vv.LessonActCount;
                }
            }
            List<VcSqdLsnCountItem> reList = new List<VcSqdLsnCountItem>();
            foreach (var vv in ThisModule.BaseDataMng.BaseDataProvider.EachSquad())
            {
                // Key 0 is never reported because only real squads are iterated.
                if (countDict[0][vv.AutoId] > 0 || countDict[1][vv.AutoId] > 0)   //不显示课程数为0的班级
                {
                    VcSqdLsnCountItem item = new VcSqdLsnCountItem() { SquadName = vv.Name, SquadShortName = vv.ShortName, SquadSequence = vv.Sequence };
                    // The grade name is looked up only for positive GradeId; otherwise GradeName
                    // is left unset.
                    if (vv.GradeId > 0) item.GradeName = ThisModule.BaseDataMng.BaseDataProvider.TryGetGrade(vv.GradeId).Name;
                    item.NormalLessonCount = countDict[0][vv.AutoId];
                    item.SelfStudyLessonCount = countDict[1][vv.AutoId];
                    reList.Add(item);
                }
            }
            return reList;
        }

        /// <summary>
        /// 统计各教师的课时数量(RuleGroup可以为空)
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public IList<VcTchLsnCountItem> ListTchLsnCountItem(EnVCRuleGroup group)
        {
            // Same layout as the squad count, keyed by teacher id, with key 0 for empty teacher
            // slots.
            Dictionary<long, int>[] countDict = new Dictionary<long, int>[] { new Dictionary<long, int>(), new Dictionary<long, int>() }; //统计课时数, 0, 1分别是正常课, 自习课; key是目标Id
            countDict[0].Add(0L, 0); countDict[1].Add(0L, 0);  //未指定时Id为0
            foreach (var vv in ThisModule.BaseDataMng.BaseDataProvider.EachTeacher())
            {
                countDict[0].Add(vv.AutoId, 0);
                countDict[1].Add(vv.AutoId, 0);
            }
            foreach (var vv in LessonCtn.SquadLessonList)
            {
                if (vv.LessonKind == LessonKind.Normal)
                {
                    // Each of the four teacher slots receives the full activity count, so a lesson
                    // shared by two teachers counts fully for both.
                    countDict[0][vv.Teacher1Id] += vv.LessonActCount;
                    countDict[0][vv.Teacher2Id] += vv.LessonActCount;
                    countDict[0][vv.Teacher3Id] += vv.LessonActCount;
                    countDict[0][vv.Teacher4Id] += vv.LessonActCount;
                }
                else
                {
                    countDict[1][vv.Teacher1Id] += vv.LessonActCount;
                    countDict[1][vv.Teacher2Id] += vv.LessonActCount;
                    countDict[1][vv.Teacher3Id] += vv.LessonActCount;
                    countDict[1][vv.Teacher4Id] += vv.LessonActCount;
                }
            }
            List<VcTchLsnCountItem> reList = new List<VcTchLsnCountItem>();
            IEnumerable<EnVCTeacher> teachers;
            // With no group, every teacher is listed; otherwise only group members whose
            // MemberTypeName equals the EnVCTeacher type name are resolved to teachers.
            if (group == null) teachers = ThisModule.BaseDataMng.BaseDataProvider.EachTeacher();
            else 
            {
                teachers = new List<EnVCTeacher>();
                foreach (var vv in ThisModule.RuleGroupMng.RuleGroupProvider.GetMembers(group))
                    if (vv.MemberTypeName == typeof(EnVCTeacher).Name) (teachers as List<EnVCTeacher>).Add(ThisModule.BaseDataMng.BaseDataProvider.TryGetTeacher(vv.MemberId));
            }
            foreach (var vv in teachers)
            {
                if (countDict[0][vv.AutoId] > 0 || countDict[1][vv.AutoId] > 0)   //不显示课程数为0的教师
                {
                    // The teacher's Sequence is stored in the item's SquadSequence field.
                    VcTchLsnCountItem item = new VcTchLsnCountItem() { TeacherName = vv.Name, TeacherMainCourse = vv.MainCourse, SquadSequence = vv.Sequence };
                    item.NormalLessonCount = countDict[0][vv.AutoId];
                    item.SelfStudyLessonCount = countDict[1][vv.AutoId];
                    reList.Add(item);
                }
            }
            return reList;
        }
        #endregion

        #region 通用和非ME部分
        /// <summary>
        /// Replaced as a whole by ReLoadBuf; the add, modify, appoint and act methods edit its
        /// lists in place.
        /// </summary>
        private DataContainerLesson LessonCtn { get; set; }
        /// <summary>
        /// 如果曾经设置过课时则为真
        /// </summary>
        public bool IsModified { get; private set; }
        /// <summary>
        /// 如果LessonActList被修改过，下次操作时重载数据，本逻辑只用于自己的修改
        /// </summary>
        private bool ActListIsModified { get; set; }
        /// <summary>
        /// 获取数据查询的提供组件
        /// </summary>
        public IDataProviderLesson LessonProvider
        {
            get
            {
                // Created lazily over whatever container is current at the first access after a
                // reload.
                if (_LessonProvider == null)
                    _LessonProvider = new DataProviderLessonImpl(LessonCtn);
                return _LessonProvider;
            }
        }
        /// <summary>
        /// 从服务器重新加载数据
        /// </summary>
        public void ReLoadBuf()
        {
            // Loads a new container from the server; the old lists are no longer used by this
            // class.
            LessonCtn = ThisModule.ServerAdapter.SolutionDataPacket.GetLessonData(ThisModule.NowSolution);
            _LessonProvider = null;
            // Both flags are cleared, so IsModified means a change since the last load;
            // SetGradeLesson and SetGradeFixedLesson set it again right after reloading.
            IsModified = false;
            ActListIsModified = false;
        }

        /// <summary>
        /// 列出当前数据中的全部年级课程
        /// </summary>
        /// <returns></returns>
        public IList<EnVCGradeLesson> ListGradeLesson()
        {
            // A shallow copy: callers can reorder or resize it, but its elements are the cached
            // objects themselves.
            return new List<EnVCGradeLesson>(LessonCtn.GradeLessonList);
        }

        /// <summary>
        /// 获取当前数据中的全部班级课课程
        /// </summary>
        /// <returns></returns>
        public IList<EnVCSquadLesson> ListSquadLesson()
        {
            return new List<EnVCSquadLesson>(LessonCtn.SquadLessonList);
        }

        /// <summary>
        /// 获取当前数据中的全部班级课课时活动
        /// </summary>
        /// <returns></returns>
        public IList<EnVCLessonAct> ListSquadLessonAct()
        {
            // Refetches the act list if a common-lesson change has made it stale, then returns a
            // shallow copy.
            if (ActListIsModified)
            {
                LessonCtn.LessonActList = ThisModule.ServerAdapter.SolutionDataPacket.ListLessonActs(ThisModule.NowSolution).ToList();
                ActListIsModified = false;
            }
            return new List<EnVCLessonAct>(LessonCtn.LessonActList);
        }
        /// <summary>
        /// 列出公共课
        /// </summary>
        /// <returns></returns>
        public IList<EnVCSquadLesson> ListCommonLesson()
        {
            var list = LessonCtn.SquadLessonList;
            // GradeLessonId 0 marks a common lesson, meaning one that was not derived from a grade
            // lesson.
            var lst = list.Where(x => x.GradeLessonId == 0);
            return lst.ToList();
        }

        /// <summary>
        /// 列出非公共课
        /// </summary>
        /// <returns></returns>
        public IList<EnVCSquadLesson> ListNotCommonLsn()
        {
            var list = LessonCtn.SquadLessonList;
            var lst = list.Where(x => x.GradeLessonId != 0);
            return lst.ToList();
        }
        #endregion
	}
}
