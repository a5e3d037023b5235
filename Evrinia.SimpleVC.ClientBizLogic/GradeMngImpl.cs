/*
 * Edits and queries grades for the current solution. The server adapter is called first, and the
 * parent's cached lists change only after a successful result, which also sets the parent's
 * IsModified. Removing a grade also drops that grade's squads from the cached SquadList. Queries
 * read only the cache.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// 年级部管理接口实现
    /// </summary>
    internal class GradeMngImpl : Evrinia.SimpleVC.Model.IGradeMng_Client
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
        public GradeMngImpl(BaseDataMngImpl parent)
        {
            this.Parent = parent;
        }
        #endregion
        
        #region 方法一：增删改

        /// <summary>
        /// 新增
        /// </summary>
        public TorsaRen.Extend.ValueText<Evrinia.SimpleVC.Model.EnVCGrade> Add(Evrinia.SimpleVC.Model.EnVCGrade value)
        {
            // The current solution's AutoId is written into the entity before the server call.
            value.SolutionId = Parent.ThisModule.NowSolution.AutoId;
            var ret = Parent.ThisModule.ServerAdapter.BaseData.GradeMng.Add(value);
            // The cache receives the server's returned object only when Value is non-null.
            if (ret.Value != null)
            {//更新到缓冲
                Parent.BaseDataCtn.GradeList.Add(ret.Value);
                Parent.IsModified = true;
            }
            return ret;
        }

        /// <summary>
        /// 移除年级部时，会同步移除其下属的班级
        /// </summary>
        public TorsaRen.Extend.ValueText<bool> Remove(Evrinia.SimpleVC.Model.EnVCGrade value)
        {
            // Entities from a different solution are rejected before contacting the server.
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            var ret = Parent.ThisModule.ServerAdapter.BaseData.GradeMng.Remove(value);
            if (ret.Value == true)
            {
                // Cache changes below happen only after the server reports success.
                Parent.IsModified = true;

                //移除其下属的班级
                for (int i = Parent.BaseDataCtn.SquadList.Count - 1; i >= 0; i--)
                    if (Parent.BaseDataCtn.SquadList[i].GradeId == value.AutoId)
                        Parent.BaseDataCtn.SquadList.RemoveAt(i);

                // The grade is matched by AutoId, not by reference, since the argument may be a
                // separate copy.
                var clientItem = Parent.BaseDataCtn.GradeList.First(x => x.AutoId == value.AutoId);
                Parent.BaseDataCtn.GradeList.Remove(clientItem);
                Parent.BaseDataCtn.GradeList.Remove(clientItem);
            }
            return ret;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public TorsaRen.Extend.ValueText<bool> Modify(Evrinia.SimpleVC.Model.EnVCGrade value)
        {
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            var ret = Parent.ThisModule.ServerAdapter.BaseData.GradeMng.Modify(value);
            if (ret.Value == true)
            {
                Parent.IsModified = true;
                // The cached entry is found by AutoId and passed to CopyProperty with the edited
                // value; the list keeps the same object.
                var clientItem = Parent.BaseDataCtn.GradeList.First(x => x.AutoId == value.AutoId);
                value.CopyProperty<Model.EnVCGrade, Model.EnVCGrade>(clientItem);
            }
            return ret;
        }       
       
        #endregion

        #region 方法二：查

        /// <summary>
        /// 判定指定名称信息是否存在，忽略自身
        /// </summary>
        public bool IsExist(Evrinia.SimpleVC.Model.EnVCGrade value)
        {
            // The incoming name is passed through SafeTrim, while cached names are compared
            // untrimmed.
            var name = value.Name.SafeTrim();

            // Excludes the entity's own AutoId so that a rename check on an existing grade ignores
            // itself.
            return Parent.BaseDataCtn.GradeList.Any(x => x.Name == name && x.AutoId != value.AutoId);
        }

        /// <summary>
        /// 根据名称模糊查询
        /// </summary>
        public IList<EnVCGrade> Query(string name)
        {
            // Empty or null input returns a copy of the full list.
            if (string.IsNullOrEmpty(name))
                return new List<EnVCGrade>(Parent.BaseDataCtn.GradeList);

            // Unlike courses, only Name is searched; the match is a case-sensitive substring.
            return Parent.BaseDataCtn.GradeList.Where(x => x.Name != null && x.Name.Contains(name)).ToList();
        }

        /// <summary>
        /// 全量查询
        /// </summary>
        public IList<EnVCGrade> ListGrade()
        {
            return new List<EnVCGrade>(Parent.BaseDataCtn.GradeList);
        }
        #endregion
    }
}
