/*
 * Client-side entry point that holds the server adapter, the logged-in user, the open solution and
 * the managers for that solution. Login creates the solution manager. OpenSolution fetches a
 * solution and builds the base-data, lesson, rule-group and rule-value managers plus the
 * scheduling engine. CloseSolution and Logout tear them down again. SynchronizationClientModule is
 * polled to reload managers whose data changed and to notify the engine and UI. Server messages
 * about the open solution arrive through OnModifySolution and OnDeleteSolution. User and
 * configuration operations pass through to the adapter, and LogWriteStart and LogWriteEnd bracket
 * calls with timing entries.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using Evrinia.K12EM.Model;

using TorsaRen.Framework.Log;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Config;

namespace Evrinia.SimpleVC.ClientBizLogic
{
	/// <summary>
	/// 系统业务逻辑的客户端实现
	/// </summary>
	public class VCClientBizLogicImpl : IVCClientBizLogic, IEMClientBizLogic
	{
		/// <summary>
		/// 构造函数（面向客户端）
		/// </summary>
		public VCClientBizLogicImpl(WSAdapterImpl serverAdapter, string allowWebServiceVersion, ISimpleLog log)
		{
			// Nothing is logged in after construction; LoginInfo stays null until Login succeeds.
			this.ServerAdapter = serverAdapter;
			this.AllowWebServiceVersion = allowWebServiceVersion;
			this.Log = log;
		}

		/// <summary>
		/// Used as a required prefix of the server version in CheckServiceVersion.
		/// </summary>
		string _AllowWebServiceVersion; internal string AllowWebServiceVersion { get => _AllowWebServiceVersion; private set => _AllowWebServiceVersion = value;  }
		ISimpleLog _Log; internal ISimpleLog Log { get => _Log; private set => _Log = value;  }

		#region 本模块的通用功能

		/// <summary>
		/// 取当前用户层级配置对象, （操作配置对象的属性会自动触发配置文件的读写操作，无须额外调用方法保存配置赋值操作）
		/// </summary>
		public IConfig GetUserConfig()
		{
			// The configuration is keyed by the user's AutoId as a string; calling this before
			// Login throws NullReferenceException because LoginInfo is null.
			return this.ServerAdapter.ConfigProvider.GetConfig(this.LoginInfo.User.AutoId.ToString());
		}
		/// <summary>
		/// 还原用户配置为默认配置
		/// </summary>
		public ValueText<bool> ResetUserConfig()
		{
			// Like GetUserConfig, this requires a logged-in user.
			return this.ServerAdapter.ResetUserConfig(this.LoginInfo.User);
		}
		/// <summary>
		/// 获取用户层级的查询条件容器对象, 自动加载上次退出时保存的查询条件
		/// </summary>
		public IWhereRem GetUserWhereRem()
		{
			return this.ServerAdapter.WhereRemProvider.GetWhereRem(this.LoginInfo.User.AutoId.ToString());
		}

		/// <summary>
		/// 查询用户列表
		/// </summary>
		public ValueText<IList<ViewEMUser>> QueryUser(WhereList where)
		{
			// Forwarded without a login check, unlike the request and password methods below.
			return this.ServerAdapter.UserMng.QueryUser(where);
		}

		public ValueText<EnEMUser> RegisterNewUser(EnEMUser value)
		{
			return this.ServerAdapter.UserMng.RegisterNewUser(value);
		}

		/// <summary>
		/// 申请用户信息的修改，待操作员在服务器端审核通过后生效
		/// </summary>
		public ValueText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value)
		{
			// Without a login, a failed result with a message is returned and the server is not
			// called.
			if (this.LoginInfo == null)
				return new ValueText<bool>(false, "尚未登录");

			return this.ServerAdapter.UserMng.AddUserInfoModifyRequest(value);
		}

		/// <summary>
		/// 修改用户登录口令
		/// </summary>
		public ValueText<bool> ModifyUserPassword(string oldValue, string newValue)
		{
			if (this.LoginInfo == null)
				return new ValueText<bool>(false, "尚未登录");

			return this.ServerAdapter.UserMng.ModifyUserPassword(this.LoginInfo.User, oldValue, newValue);
		}
		#endregion

		#region 本模块的各个公开或私有成员属性

		WSAdapterImpl _ServerAdapter; internal WSAdapterImpl ServerAdapter { get => _ServerAdapter; private set => _ServerAdapter = value;  }

		/// <summary>
		/// Set by Login and cleared by Logout; null means no user is logged in.
		/// </summary>
		EnUserAndCurrentSln _LoginInfo; public EnUserAndCurrentSln LoginInfo { get => _LoginInfo; private set => _LoginInfo = value;  }
		EnVCSolution _NowSolution; public EnVCSolution NowSolution { get => _NowSolution; internal set => _NowSolution = value;  }

		ISolutionMng_Client _SolutionMng; public ISolutionMng_Client SolutionMng { get => _SolutionMng; private set => _SolutionMng = value;  }
		/// <summary>
		/// The four managers below and Engine exist only between OpenSolution and CloseSolution and
		/// are null otherwise.
		/// </summary>
		IBaseDataMng_Client _BaseDataMng; public IBaseDataMng_Client BaseDataMng { get => _BaseDataMng; private set => _BaseDataMng = value;  }
		ILessonMng_Client _LessonMng; public ILessonMng_Client LessonMng { get => _LessonMng; private set => _LessonMng = value;  }
		IRuleGroupMng_Client _RuleGroupMng; public IRuleGroupMng_Client RuleGroupMng { get => _RuleGroupMng; private set => _RuleGroupMng = value;  }
		IRuleValueMng_Client _RuleValueMng; public IRuleValueMng_Client RuleValueMng { get => _RuleValueMng; private set => _RuleValueMng = value;  }

		IVcEngine _Engine; public IVcEngine Engine { get => _Engine; private set => _Engine = value;  }
		/// <summary>
		/// Publicly settable and used without a null check in OpenSolution, OnModifySolution and
		/// SynchronizationClientModule, so it must be assigned before those run.
		/// </summary>
		IUIModule _UI; public IUIModule UI { get => _UI; set => _UI = value;  }
		#endregion

		#region 执行系统操作

		/// <summary>
		/// 写日志，记录代码调用信息
		/// </summary>
		internal ValueText<DateTime> LogWriteStart()
		{
			// With no log, null is returned; LogWriteEnd accepts that null and writes nothing.
			// Otherwise Value holds the start time and Text holds the caller info for the end
			// entry.
			if (this.Log != null)
			{
				DateTime start = DateTime.Now;
				string callerInfo = ExDbg.GetCallerInfo();
				this.Log.WriteStr($"==== ==== ==== Begin {callerInfo}" +
								 $" ==== ==== ====\r\n{start.ToString("yyyy.MM.dd HH:mm:ss")}" +
								 $" 调用 {callerInfo}");

				return new ValueText<DateTime>(start, callerInfo);
			}
			return null;
		}
		/// <summary>
		/// 写日志，记录代码调用信息
		/// </summary>
		internal void LogWriteEnd(ValueText<DateTime> startInfo)
		{
			// Elapsed time is now minus the start; for example, a start at 10:00:00.000 and an end
			// at 10:00:01.250 logs 1250ms.
			if (this.Log != null && startInfo != null)
				this.Log.WriteStr($"调用方法总耗时: {(DateTime.Now - startInfo.Value).TotalMilliseconds}ms" +
									$"\r\n==== ==== ==== End {startInfo.Text} ==== ==== ====\r\n");
		}
		/// <summary>
		/// 收到消息后的处理逻辑
		/// </summary>
		internal void OnModifySolution(EnVCSolution solution, bool IsScheduleChanged)
		{
			// Messages about other solutions, or arriving when none is open, are ignored.
			if (this.NowSolution == null || solution.AutoId != this.NowSolution.AutoId)
				return;

			// The solution is fetched again from the server rather than taking the object passed
			// in.
			this.NowSolution = this.ServerAdapter.SolutionMng.GetSolution(solution.AutoId);
			// Only a schedule change notifies the engine and reloads lessons; the UI is always
			// notified.
			if (IsScheduleChanged)
			{
				this.Engine.ModuleMessageHandler(Message_Module.NowSlnScheduleChanged, this.NowSolution);
				this.LessonMng.ReLoadBuf();
			}
			this.UI.UIMessageHandler(Message_UI.SolutionChanged, this.NowSolution);
		}
		/// <summary>
		/// 删除当前方案后的处理逻辑
		/// </summary>
		internal void OnDeleteSolution(EnVCSolution solution)
		{
			if (this.NowSolution == null || solution.AutoId != this.NowSolution.AutoId)
				return;

			this.CloseSolution();
		}

		/// <summary>
		/// 从服务器更新版本与客户端一致, 并通知排课模块。应由当前是客户端的主进程周期调用
		/// </summary>
		public void SynchronizationClientModule()
		{
			// Only the most general modified layer is handled per call, and its reload cascades to
			// the layers below it. For example, if both BaseDataMng and RuleValueMng are modified,
			// one call reloads all four managers and sends only BaseDataChanged. Requires an open
			// solution, since the managers are null otherwise.
			if (this.BaseDataMng.IsModified)
			{
				this.BaseDataMng.ReLoadBuf();
				this.LessonMng.ReLoadBuf();
				this.RuleGroupMng.ReLoadBuf();
				this.RuleValueMng.ReLoadBuf();
				this.Engine.ModuleMessageHandler(Message_Module.BaseDataChanged, this.NowSolution);
				this.UI.UIMessageHandler(Message_UI.BaseDataChanged, this.NowSolution);
				return;
			}
			if (this.LessonMng.IsModified)
			{
				this.LessonMng.ReLoadBuf();
				this.RuleGroupMng.ReLoadBuf();
				this.RuleValueMng.ReLoadBuf();
				this.Engine.ModuleMessageHandler(Message_Module.LessonChanged, this.NowSolution);
				this.UI.UIMessageHandler(Message_UI.LessonChanged, this.NowSolution);
				return;
			}
			if (this.RuleGroupMng.IsModified)
			{
				this.RuleGroupMng.ReLoadBuf();
				this.RuleValueMng.ReLoadBuf();
				this.Engine.ModuleMessageHandler(Message_Module.RuleGroupChanged, this.NowSolution);
				this.UI.UIMessageHandler(Message_UI.RuleGroupChanged, this.NowSolution);
				return;
			}
			if (this.RuleValueMng.IsModified)
			{
				this.RuleValueMng.ReLoadBuf();
				this.Engine.ModuleMessageHandler(Message_Module.RuleValueChanged, this.NowSolution);
				this.UI.UIMessageHandler(Message_UI.RuleValueChanged, this.NowSolution);
				return;
			}
		}

		/// <summary>
		/// 打开方案
		/// </summary>
		public ValueText<bool> OpenSolution(EnVCSolution solution)
		{
			// Any open solution is closed first, so its engine is closed and the UI is told before
			// the new one loads.
			if (this.NowSolution != null)
				this.CloseSolution();

			// NowSolution must be set before the managers are constructed, because their
			// constructors read it (RuleValueMngImpl loads its data immediately).
			this.NowSolution = this.ServerAdapter.SolutionMng.GetSolution(solution.AutoId);
			this.BaseDataMng = new BaseDataMngImpl(this);
			this.LessonMng = new LessonMngImpl(this);
			this.RuleGroupMng = new RuleGroupMngImpl(this);
			this.RuleValueMng = new RuleValueMngImpl(this);
			// The engine is created last, after every manager it may read through this module
			// exists.
			this.Engine =  new AI.Engine3A.EngineImpl3A(this);

			this.UI.UIMessageHandler(Message_UI.SolutionChanged, this.NowSolution);
			// Success is always reported; failures in loading surface as exceptions instead.
			return new ValueText<bool>(true);
		}
		/// <summary>
		/// 关闭当前方案
		/// </summary>
		public void CloseSolution()
		{
			// References are cleared and the engine is closed before being dropped; the UI
			// receives SolutionChanged with null.
			this.NowSolution = null;
			this.BaseDataMng = null;
			this.LessonMng = null;
			this.RuleGroupMng = null;
			this.RuleValueMng = null;
			if (this.Engine != null)
				this.Engine.Close();
			this.Engine = null;
			if (this.UI != null)
				this.UI.UIMessageHandler(Message_UI.SolutionChanged, null);
		}

		#endregion

		#region 用户操作
		/// <summary>
		/// 登录
		/// </summary>
		public ValueText<EnLoginResult> Login(string loginId, string password)
		{
			ValueText<EnLoginResult> loginResult = this.ServerAdapter.Login(loginId, password);
			// A null Value means the login failed; the result is returned unchanged so the caller
			// sees its Text.
			if (loginResult.Value == null)
				return loginResult;

			this.LoginInfo = new EnUserAndCurrentSln() { User = loginResult.Value.User };

			// 构建各个内部管理对象
			this.SolutionMng = new SolutionMngImpl(this);
			// Only SolutionMng is built at login; the per-solution managers wait for OpenSolution.
			return loginResult;
		}
		/// <summary>
		/// 退出
		/// </summary>
		public void Logout()
		{
			// 通知服务器注销
			this.ServerAdapter.Logout();

			// 清理排课方案对象
			this.CloseSolution();

			// Cleared after CloseSolution, so later calls behave as they did before login.
			this.SolutionMng = null;
			// 用户也随之注销，此后的调用如登录前一样
			this.LoginInfo = null;
		}
		/// <summary>
		/// 当前用户对象，登录前未定义此属性
		/// </summary>
		public EnEMUser User
		{
			get
			{
				// Throws NullReferenceException before login, because LoginInfo is null.
				return this.LoginInfo.User;
			}
		}
		#endregion

		#region 与运行Web Service配置有关的成员
		/// <summary>
		/// 当前连接到的Web Service或localhost
		/// </summary>
		public string ServiceUrl
		{
			get
			{
				return this.ServerAdapter.ServiceUrl;
			}
		}
		string _ServiceVertion; public string ServiceVertion { get => _ServiceVertion; private set => _ServiceVertion = value;  }
		/// <summary>
		/// 检查连接到的Web Service是否在允许范围的版本
		/// </summary>
		/// <returns></returns>
		public ValueText<bool> CheckServiceVersion() 
		{ 
			EnServiceInfo serviceInfo = this.ServerAdapter.GetServiceInfo();
			// The version is recorded before the check, so it is available even when the check
			// fails.
			ServiceVertion= serviceInfo.ServiceVersion;
			// This is a prefix test: with an allowed value of "3.2", a server version "3.2.7"
			// passes and "3.3.0" fails.
			bool checkResult = serviceInfo.ServiceVersion.StartsWith(this.AllowWebServiceVersion);

			if (checkResult)
				return new ValueText<bool>(true);

			// The message shows the expected prefix followed by *, the connected server version
			// and this client's version.
			string error = $"本程序期望的管理器版本: {this.AllowWebServiceVersion}*" +
							$"\n当前连接到的管理器版本: {serviceInfo.ServiceVersion}" +
							$"\n本程序版本: {Evrinia.K12EM.UICommon.EMClientApp.ClientAppInfo.ClientVersion}" +
							"\n请访问网站 http://www.schedulingsoft.example 更新程序";
			return new ValueText<bool>(false,error);

		}
		#endregion

		public string BuileWebPublishTempKey(long solutionId)
		{
			// Forwarded to the server adapter unchanged.
			return ServerAdapter.BuileWebPublishTempKey(solutionId);
		}

		public ValueText<bool> TestGetSolutionContainer(long solutionId, string publishKey, string tempKey)
		{
			return ServerAdapter.TestGetSolutionContainer(solutionId, publishKey, tempKey);
		}

		/// <summary>
		/// 取指定登录名对应的姓名，用于界面补全
		/// </summary>
		/// <param name="loginId"></param>
		/// <returns></returns>
		public string GetUserName(string loginId)
		{
			// Without a login, null is returned instead of calling the server.
			if (this.LoginInfo == null)
				return null;

			return this.ServerAdapter.UserMng.GetUserName(loginId);
		}
	}
}
