/*
 * Manages the classrooms of the currently open solution on the client, keeping a local list in the
 * parent's BaseDataCtn in step with the server. Add, Remove and Modify first send the change to
 * the server through the ServerAdapter. Only on success do they touch the cached ClassroomList and
 * set Parent.IsModified, which later triggers a reload of the base data. The query methods read
 * only the cached list and never call the server.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic
{
	/// <summary>
	/// 教室管理的逻辑实现
	/// </summary>
	class ClassroomMngImpl : IClassroomMng_Client
	{
		#region 初始化

		public ClassroomMngImpl(BaseDataMngImpl parent)
		{
			// The parent supplies the current solution, the server adapter and the shared cache,
			// so this object is only usable while a solution is open.
			Parent = parent;
		}
		BaseDataMngImpl _Parent;
		internal BaseDataMngImpl Parent { get => _Parent; private set => _Parent = value;  }

		#endregion 

		#region 增

		/// <summary>
		/// 添加新实体对象
		/// </summary>
		public ValueText<EnVCClassroom> Add(EnVCClassroom value)
		{
			// The SolutionId is stamped from the open solution before sending, so callers need not
			// set it.
			value.SolutionId = this.Parent.ThisModule.NowSolution.AutoId;
			ValueText<EnVCClassroom> addResult = this.Parent.ThisModule.ServerAdapter.BaseData.ClassroomMng.Add(value);// 委托服务器更改
			// A non-null Value signals success; the server-returned object, not the argument, is
			// what gets cached.
			if (addResult.Value != null)// 成功则更新本地缓存
			{
				this.Parent.BaseDataCtn.ClassroomList.Add(addResult.Value);
				this.Parent.IsModified = true;
			}
			return addResult;
		}

		#endregion 增

		#region 删

		/// <summary>
		/// 移除实体对象
		/// </summary>
		public ValueText<bool> Remove(EnVCClassroom value)
		{
			// Objects from another solution are rejected before any server call is made.
			if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId)
				throw new Exception("SolutionId不正确");

			ValueText<bool> removeResult = Parent.ThisModule.ServerAdapter.BaseData.ClassroomMng.Remove(value);// 委托服务器更改
			if (removeResult.Value)// 成功则更新本地缓存
			{
				Parent.IsModified = true;
				// First throws if no cached classroom has this AutoId, even though the server has
				// already removed it.
				var matchValue = Parent.BaseDataCtn.ClassroomList.First(x => x.AutoId == value.AutoId);
				Parent.BaseDataCtn.ClassroomList.Remove(matchValue);
			}
			return removeResult;
		}

		#endregion 删

		#region 改

		/// <summary>
		/// 修改实体对象
		/// </summary>
		public ValueText<bool> Modify(EnVCClassroom value)
		{
			if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId)
				throw new Exception("SolutionId不正确");

			ValueText<bool> modifyResult = Parent.ThisModule.ServerAdapter.BaseData.ClassroomMng.Modify(value);// 委托服务器更改
			if (modifyResult.Value)// 成功则更新本地缓存
			{
				Parent.IsModified = true;
				// The cached instance with the same AutoId is looked up and passed to CopyProperty
				// together with value; First throws if none matches.
				EnVCClassroom matchValue = Parent.BaseDataCtn.ClassroomList.First(x => x.AutoId == value.AutoId);
				value.CopyProperty(matchValue);
			}
			return modifyResult;
		}

		#endregion 改

		#region 查

		/// <summary>
		/// 按名称查找是否存在对象, value中只应赋值Name属性, 无须赋值AutoId等属性
		/// </summary>
		public bool IsExist(EnVCClassroom value)
		{
			string name = value.Name.SafeTrim();
			// The object's own AutoId is excluded, so renaming an existing classroom to its
			// current name does not count as a duplicate; the match is exact, after trimming the
			// input.
			return Parent.BaseDataCtn.ClassroomList.Any(x => x.Name == name && x.AutoId != value.AutoId);
		}
		/// <summary>
		/// 获取所有实体对象， name为匹配条件，忽略null值
		/// </summary>
		public IList<EnVCClassroom> Query(string name)
		{
			// A null or empty filter returns a new list holding every cached classroom; callers
			// can reorder it without changing the cache, but the items are the cached instances.
			if (string.IsNullOrEmpty(name) == true)
				return new List<EnVCClassroom>(Parent.BaseDataCtn.ClassroomList);

			// Matching is a case-sensitive substring test; classrooms whose Name is null never
			// match.
			return Parent.BaseDataCtn.ClassroomList.Where(x => x.Name?.Contains(name) == true).ToList();
		}

		/// <summary>
		/// 获取所有教室对象
		/// </summary>
		public IList<EnVCClassroom> ListClassroom()
		{
			return new List<EnVCClassroom>(Parent.BaseDataCtn.ClassroomList);
		}
		#endregion 查
	}
}
