/*
 * Holds the rule values of the open solution in a container loaded from the server, and serves
 * them to readers both directly and through a lazily built data provider. Each setter sends the
 * change to the server first, then updates the container and sets IsModified. While IsModified is
 * true the provider getter throws. VCClientBizLogicImpl.SynchronizationClientModule later calls
 * ReLoadBuf, which fetches fresh data and clears the flag. Entity time rules for every entity
 * share one EntityRuleList, told apart by kind, entity type name and entity id.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientBizLogic
{
	/// <summary>
	/// 规则值管理
	/// </summary>
	class RuleValueMngImpl : IRuleValueMng_Client
	{
		#region 本模块公共成员
		/// <summary>
		/// Built on first access over the current container and discarded by ReLoadBuf.
		/// </summary>
		IDataProviderRuleValue _RuleValueProvider;
		/// <summary>
		/// 规则值数据提供者，变量有修改过则抛异常
		/// </summary>
		public IDataProviderRuleValue RuleValueProvider
		{
			get
			{
				// After any local change the getter throws until ReLoadBuf runs and resets the
				// flag.
				if (IsModified == true)
					throw new Exception("数据已变更");
				if (this._RuleValueProvider == null)
					this._RuleValueProvider = new DataProviderRuleValueImpl(this.RuleValueCtn);
				return this._RuleValueProvider;
			}
		}
		/// <summary>
		/// 从服务器重新加载各现行版本的数据
		/// </summary>
		public void ReLoadBuf()
		{
			// Reads ThisModule.NowSolution, so a solution must already be open; the provider is
			// dropped so the next access wraps the new container.
			this.RuleValueCtn = this.ThisModule.ServerAdapter.SolutionDataPacket.GetRuleValueData(this.ThisModule.NowSolution);
			this._RuleValueProvider = null;
			this.IsModified = false;
		}
		#endregion 本模块公共成员

		#region 构造方法

		/// <summary>
		/// 构造方法
		/// </summary>
		public RuleValueMngImpl(VCClientBizLogicImpl thisModule)
		{
			// ThisModule must be assigned before ReLoadBuf, which reads it.
			this.ThisModule = thisModule;
			this.ReLoadBuf();// 构造时主动从服务器加载一次这个实例负责的数据
		}
		#endregion 构造方法

		#region 各成员属性管理的数据
		VCClientBizLogicImpl _ThisModule; internal VCClientBizLogicImpl ThisModule { get => _ThisModule; private set => _ThisModule = value;  }

		DataContainerRuleValue _RuleValueCtn; private DataContainerRuleValue RuleValueCtn { get => _RuleValueCtn; set => _RuleValueCtn = value;  }
		bool _IsModified; public bool IsModified { get => _IsModified; internal set => _IsModified = value;  }

		#endregion 各成员属性管理的数据


		#region 读写成员属性值

		#region 每日固定开始上课时间规则模型

		//读取-在构造实例时已获得的原始值，此处的get属性不作处理
		public IList<VcTime> GetDoubleLessonStartTime(EnVCSolution solution)
		{
			// The cached list instance itself is returned, so changes made by the caller alter the
			// cache.
			if (solution.SolutionId != this.ThisModule.NowSolution.AutoId)
				throw new Exception("SolutionId不正确");
			return RuleValueCtn.DoubleLessonStartTimeList;
		}
		public void SetDoubleLessonStartTime(EnVCSolution solution, IList<VcTime> values)
		{
			if (solution.SolutionId != this.ThisModule.NowSolution.AutoId)
				throw new Exception("SolutionId不正确");
			ValueText<bool> serverResult = ThisModule.ServerAdapter.RuleValueMng.SetDoubleLessonStartTime(solution, values);//先交给服务器处理, 服务器成功后再更新本地

			if (serverResult.Value)
			{
				// ToList stores a copy, so later edits to the caller's list do not reach the
				// cache.
				RuleValueCtn.DoubleLessonStartTimeList = values.ToList();
				IsModified = true;
			}
		}

		#endregion 每日固定开始上课时间规则模型

		#region 指定实体对应的定时规则模型

		//读取-在构造实例时已获得的原始值，此处的get属性不作处理

		public IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity)
		{
			if (entity.SolutionId != this.ThisModule.NowSolution.AutoId)
				throw new Exception("SolutionId不正确");
			// Matching uses the runtime type's short name and AutoId, so two entity types with the
			// same class name in different namespaces would share rules.
			IEnumerable<EnVCEntityRuleItem> matchItems = RuleValueCtn.EntityRuleList.Where(x => x.Kind == EntityRuleItemKind.TimeRule && x.EntityTypeName == entity.GetType().Name && x.EntityId == entity.AutoId);
			// Each stored Int32 TimeValue is turned back into a VcTime; SetEntityRule stores
			// Time.Int32Value, so the pair round-trips.
			IEnumerable<VcTimeValue<AbsRule>> timeRules = matchItems.Select(x => new VcTimeValue<AbsRule>() { Time = new VcTime( x.TimeValue), Value = x.Rule });

			return timeRules.ToList();
		}
		public void SetEntityRule(ISlnEntity entity, IList<VcTimeValue<AbsRule>> values)
		{
			if (entity.SolutionId != this.ThisModule.NowSolution.AutoId)
				throw new Exception("SolutionId不正确");

			ValueText<bool> serverResult = ThisModule.ServerAdapter.RuleValueMng.SetEntityRule(entity,  values);//先交给服务器处理, 服务器成功后再更新本地
			// The local list is rewritten only when the server reports success; on failure the
			// cache keeps the old rules.
			if (serverResult.Value)
			{
				// 先删除本地列表中旧的对象
				for (int i = RuleValueCtn.EntityRuleList.Count - 1; i >= 0; i--)
				{
					// Iterating from the end lets RemoveAt run without shifting items that have
					// not been visited yet.
					EnVCEntityRuleItem item = RuleValueCtn.EntityRuleList[i];
					if (item.Kind == EntityRuleItemKind.TimeRule
						&& item.EntityTypeName == entity.GetType().Name
						&& item.EntityId == entity.AutoId)
						RuleValueCtn.EntityRuleList.RemoveAt(i);
				}

				// 再添加本地列表中的新对象
				foreach (VcTimeValue<AbsRule> itemValue in values)
					RuleValueCtn.EntityRuleList.Add(new EnVCEntityRuleItem()
					{
						EntityId = entity.AutoId,
						EntityTypeName = entity.GetType().Name,
						Kind = EntityRuleItemKind.TimeRule,
						Rule = itemValue.Value,
						TimeValue = itemValue.Time.Int32Value
					});
				IsModified = true;
			}
		}

		#endregion 指定实体对应的定时规则模型

		#region 课时种类级的定时规则模型

		//读取-在构造实例时已获得的原始值，此处的get属性不作处理
		public IList<VcTimeValue<AbsRule>> GetLessonKindRule(LessonKind lessonKind)
		{
			// Any kind other than Normal maps to the self-study list; the cached list is returned
			// directly.
			if (lessonKind == LessonKind.Normal)
				return RuleValueCtn.LessonRuleList_Normal;
			else
				return RuleValueCtn.LessonRuleList_SelfStudy;
		}
		public void SetLessonKindRule(LessonKind lessonKind, IList<VcTimeValue<AbsRule>> values)
		{
			// No SolutionId check is made here because the open solution is used. The server
			// result is not inspected, so the local list is replaced and IsModified set whatever
			// the server returns.
			this.ThisModule.ServerAdapter.RuleValueMng.SetLessonKindRule(ThisModule.NowSolution, lessonKind, values);//先交给服务器处理, 服务器成功后再更新本地
			if (lessonKind == LessonKind.Normal)
				RuleValueCtn.LessonRuleList_Normal = values.ToList();
			else
				RuleValueCtn.LessonRuleList_SelfStudy = values.ToList();
			IsModified = true;
		}

		#endregion 课时种类级的定时规则模型

		#endregion 读写成员属性值
	}
}
