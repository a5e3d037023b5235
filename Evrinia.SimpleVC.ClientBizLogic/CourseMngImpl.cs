/*
 * Edits and queries courses for the current solution. Each change is sent to the server adapter
 * first, and only a successful result is mirrored into the parent's cached CourseList, which also
 * sets the parent's IsModified. Queries read only that cache and never contact the server.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// 课程管理接口实现
    /// </summary>
    internal class CourseMngImpl : Evrinia.SimpleVC.Model.ICourseMng_Client
    {
        #region 声明
        /// <summary>
        /// 从模块
        /// </summary>
        internal BaseDataMngImpl Parent { get; private set; }
        #endregion

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public CourseMngImpl(BaseDataMngImpl parent)
        {
            this.Parent = parent;
        }
        #endregion
        
        #region 方法一：增删改

        /// <summary>
        /// 新增课程信息
        /// </summary>
        public TorsaRen.Extend.ValueText<Evrinia.SimpleVC.Model.EnVCCourse> Add(Evrinia.SimpleVC.Model.EnVCCourse value)
        {
            // The entity is stamped with the current solution before sending, so callers need not
            // set SolutionId themselves.
            value.SolutionId = Parent.ThisModule.NowSolution.AutoId;
            var ret = Parent.ThisModule.ServerAdapter.BaseData.CourseMng.Add(value);
            // A non-null Value means the server accepted the add; the returned object, not the
            // argument, is what goes into the cache.
            if (ret.Value != null)
            {//更新到缓冲
                Parent.BaseDataCtn.CourseList.Add(ret.Value);
                Parent.IsModified = true;
            }
            return ret;            
        }

        /// <summary>
        /// 移除课程信息
        /// </summary>
        public TorsaRen.Extend.ValueText<bool> Remove(Evrinia.SimpleVC.Model.EnVCCourse value)
        {
            // Entities from another solution are rejected before any server call, so the cache is
            // never touched for them.
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            var ret = Parent.ThisModule.ServerAdapter.BaseData.CourseMng.Remove(value);
            if (ret.Value == true)
            {
                Parent.IsModified = true;
                // Looks up the cached entry by AutoId, because the caller's object may be a
                // different instance from the one in the list.
                var clientItem = Parent.BaseDataCtn.CourseList.First(x => x.AutoId == value.AutoId);
                Parent.BaseDataCtn.CourseList.Remove(clientItem);
            }
            return ret;
        }

        /// <summary>
        /// 修改课程信息
        /// </summary>
        public TorsaRen.Extend.ValueText<bool> Modify(Evrinia.SimpleVC.Model.EnVCCourse value)
        {
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            var ret = Parent.ThisModule.ServerAdapter.BaseData.CourseMng.Modify(value);
            if (ret.Value == true)
            {
                Parent.IsModified = true;
                var clientItem = Parent.BaseDataCtn.CourseList.First(x => x.AutoId == value.AutoId);
                // The cached entry is located by AutoId and stays in the list; it is passed to
                // CopyProperty together with the edited value instead of being replaced.
                value.CopyProperty<Model.EnVCCourse, Model.EnVCCourse>(clientItem);
            }
            return ret;
        }       
       
        #endregion

        #region 方法二：查

        /// <summary>
        /// 判定指定名称信息是否存在，忽略自身
        /// </summary>
        public bool IsExist(Evrinia.SimpleVC.Model.EnVCCourse value)
        {
            // Only the incoming name goes through SafeTrim; cached names are compared exactly as
            // stored.
            var name = value.Name.SafeTrim();

            // The AutoId test lets an entity keep its own name: editing course 5 named "Math" is
            // not a duplicate, but another course 7 named "Math" is.
            return Parent.BaseDataCtn.CourseList.Any(x => x.Name == name && x.AutoId != value.AutoId);
        }

        /// <summary>
        /// 根据名称模糊查询
        /// </summary>
        public IList<EnVCCourse> Query(string name)
        {
            // Null or empty returns a copy of the whole list, so callers can add or remove items
            // without changing the cache.
            if (string.IsNullOrEmpty(name))
                return new List<EnVCCourse>(Parent.BaseDataCtn.CourseList);

            // Matches a substring of either Name or ShortName; string.Contains is case-sensitive,
            // and entries with null names are skipped.
            return Parent.BaseDataCtn.CourseList.Where(x =>
                (x.Name != null && x.Name.Contains(name))
                || (x.ShortName != null && x.ShortName.Contains(name))).ToList();
        }

        /// <summary>
        /// 全量查询
        /// </summary>
        public IList<EnVCCourse> ListCourse()
        {
            return new List<EnVCCourse>(Parent.BaseDataCtn.CourseList);
        }
        #endregion
    }
}
