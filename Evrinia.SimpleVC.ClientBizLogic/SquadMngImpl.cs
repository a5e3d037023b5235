/*
 * Manages squads for the current solution on the client: each change goes to the server adapter
 * first, and only when the server reports success are Parent.BaseDataCtn.SquadList and
 * Parent.IsModified updated. Lookups and listings read only that local list and never call the
 * server. The list therefore mirrors the server only while every change goes through these
 * methods.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// 客户端中关于班级的接口实现
    /// </summary>
    internal class SquadMngImpl : ISquadMng_Client
    {
        /// <summary>
        /// 获取上级BaseDataMngImpl对象
        /// </summary>
        internal BaseDataMngImpl Parent { get; private set; }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="parent">上级BaseDataMngImpl对象</param>
        public SquadMngImpl(BaseDataMngImpl parent)
        {
            Parent = parent;
        }
        /// <summary>
        /// 增加班级
        /// </summary>
        /// <param name="value">班级</param>
        /// <returns>是否成功 增加之后班级</returns>
        public ValueText<EnVCSquad> Add(EnVCSquad value)
        {
            // The squad is tied to the current solution before sending, so callers need not set
            // SolutionId themselves.
            value.SolutionId = Parent.ThisModule.NowSolution.AutoId;
            ValueText < EnVCSquad > vt= Parent.ThisModule.ServerAdapter.BaseData.SquadMng.Add(value);
            // A null Value means the server rejected the squad. On success the object returned by
            // the server is cached, not the argument.
            if (vt.Value != null)
            {
                Parent.BaseDataCtn.SquadList.Add(vt.Value);
                Parent.IsModified = true;
            }
            return vt;
        }
        /// <summary>
        /// 删除班级
        /// </summary>
        /// <param name="value">班级</param>
        /// <returns>是否成功</returns>
        public ValueText<bool> Remove(EnVCSquad value)
        {
            // Squads from another solution are refused before any server call, so the local list
            // is never touched for them.
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId)
                throw new Exception("SolutionId不正确");
            ValueText<bool> vt = Parent.ThisModule.ServerAdapter.BaseData.SquadMng.Remove(value);
            if (vt.Value)
            {
                Parent.IsModified = true;
                // The cached entry is matched by AutoId because the argument may be a different
                // instance from the one held in the list.
                EnVCSquad vcSquad = Parent.BaseDataCtn.SquadList.First(x => x.AutoId == value.AutoId);
                Parent.BaseDataCtn.SquadList.Remove(vcSquad);
            }
            return vt;
        }
        /// <summary>
        /// 修改班级
        /// </summary>
        /// <param name="value">班级</param>
        /// <returns>是否成功</returns>
        public ValueText<bool> Modify(EnVCSquad value)
        {
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId)
                throw new Exception("SolutionId不正确");
            ValueText<bool> vt = Parent.ThisModule.ServerAdapter.BaseData.SquadMng.Modify(value);
            if (vt.Value)
            {
                Parent.IsModified = true;
                EnVCSquad vcSquad = Parent.BaseDataCtn.SquadList.First(x => x.AutoId == value.AutoId);
                // The cached instance is updated in place through CopyProperty rather than
                // replaced, so existing references to it stay in the list.
                value.CopyProperty(vcSquad);
            }
            return vt;
        }
        /// <summary>
        /// 是否存在此班级
        /// </summary>
        /// <param name="value">班级</param>
        /// <returns>是否存在</returns>
        public bool IsExist(EnVCSquad value)
        {
            string name = value.Name.SafeTrim();
            // The candidate name is trimmed but stored names are compared as they are, and a squad
            // with the same AutoId is excluded so an edited squad does not clash with itself. For
            // example, " A1 " with AutoId 5 against a stored "A1" with AutoId 5 gives false; with
            // AutoId 7 it gives true.
            return Parent.BaseDataCtn.SquadList.Any(x => x.Name == name && x.AutoId != value.AutoId);
        }
        /// <summary>
        /// 查询班级
        /// </summary>
        /// <param name="name">班级名，未提供时获取所有班级</param>
        /// <returns>班级数组</returns>
        public IList<EnVCSquad> Query(string name)
        {
            if( string.IsNullOrEmpty(name))
                return new List<EnVCSquad>(Parent.BaseDataCtn.SquadList);
            // The filter matches a substring of Name or ShortName and skips null fields.
            // string.Contains compares ordinally, so the match is case-sensitive.
            return Parent.BaseDataCtn.SquadList.Where(x => (x.Name != null && x.Name.Contains(name)) || (x.ShortName!=null&&x.ShortName.Contains(name))).ToList();
        }
        /// <summary>
        /// 列出所有班级
        /// </summary>
        public IList<EnVCSquad> ListSquad()
        {
            // A new list is returned so callers cannot add to or remove from the cache, though its
            // elements are the same squad objects.
            return new List<EnVCSquad>(Parent.BaseDataCtn.SquadList);
        }
    }
}
