// Stand-in for the product's server (it can't be had here): the object the client reaches
// (IServerAdapter), users and login against users.txt, each user's config and where-rem store,
// and the web-publish preview keys.
using System;
using System.Collections.Generic;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using TorsaRen.BizStruts.BizLog;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;

namespace SimpleVCServer
{
    public class ServerBizLogic : SvrObject, IServerAdapter
    {
        /// <summary>
        /// 客户端接受以"4.1"开头的版本
        /// </summary>
        public const string ServiceVersion = "4.1.0";

        public ServerBizLogic(ServerData sd, int port) : base(sd)
        {
            ServiceUrl = "http://localhost:" + port + "/VC4WS";
            UserMng = new UserMngSvr(sd);
            SolutionMng = new SolutionMngSvr(sd);
            BaseData = new BaseDataMngSvr(sd);
            LessonMng = new LessonMngSvr(sd);
            RuleGroupMng = new RuleGroupMngSvr(sd);
            RuleValueMng = new RuleValueMngSvr(sd);
            SolutionDataPacket = new DataPacketSvr(sd);
            ConfigProvider = new ConfigProviderSvr(sd);
            WhereRemProvider = new WhereRemProviderSvr();
        }

        public string ServiceUrl { get; private set; }
        public EnServiceInfo GetServiceInfo() => new EnServiceInfo { ServiceVersion = ServiceVersion, Url = ServiceUrl };
        public IList<ViewEMUser> QueryUser(WhereList where) => UserMng.QueryUser(where).Value;

        public ValueText<EnLoginResult> Login(string loginName, string password) => Sd.Read(s =>
        {
            UserAccount acc = s.FindUser(loginName);
            if (acc == null || Sd.PasswordOf(acc) != password)
                return new ValueText<EnLoginResult>(null, "登录名或口令错误");
            return new ValueText<EnLoginResult>(new EnLoginResult { User = acc.User });
        });

        /// <summary>
        /// 服务器不保持会话
        /// </summary>
        public void Logout() { }

        /// <summary>
        /// 生成并保存预览的临时键，返回预览地址；方案不存在时为null
        /// </summary>
        public string BuileWebPublishTempKey(long solutionId) => Sd.Write(s =>
        {
            if (s.FindSolution(solutionId) == null) return new ValueText<string>(null);
            string key = DataStore.NewKey();
            s.TempKeys.Add(key, solutionId);
            return new ValueText<string>(ServiceUrl + "/WebPublish/Preview.aspx?SolutionId=" + solutionId + "&TempKey=" + key);
        }).Value;

        /// <summary>
        /// 有tempKey时按临时键，否则按发布键检查；Text为VcWebPublishResultKind的描述
        /// </summary>
        public ValueText<bool> TestGetSolutionContainer(long solutionId, string publishKey, string tempKey) => Sd.Read(s =>
        {
            EnVCSolution sln = s.FindSolution(solutionId);
            long id;
            VcWebPublishResultKind kind;
            if (sln == null) kind = VcWebPublishResultKind.SolutionIdIsDisable;
            else if (!string.IsNullOrEmpty(tempKey))
                kind = s.TempKeys.TryGetValue(tempKey, out id) && id == solutionId ? VcWebPublishResultKind.IsEnabled : VcWebPublishResultKind.TempKeyIsDisable;
            else if (!sln.IsPublished) kind = VcWebPublishResultKind.SolutionIsInternal;
            else kind = sln.PublishKey == publishKey ? VcWebPublishResultKind.IsEnabled : VcWebPublishResultKind.PublishKeyIsDisable;
            return new ValueText<bool>(kind == VcWebPublishResultKind.IsEnabled, kind.GetDescription());
        });

        public IBizLogMng BizLog => null;
        public IEmBizConfig BizConfig => null;
        public IUserMng_Svr UserMng { get; private set; }
        public ISolutionMng_Svr SolutionMng { get; private set; }
        public IBaseDataMng_Svr BaseData { get; private set; }
        public ILessonMng_Svr LessonMng { get; private set; }
        public IRuleGroupMng_Svr RuleGroupMng { get; private set; }
        public IRuleValueMng_Svr RuleValueMng { get; private set; }
        public IDataPacketBuilder SolutionDataPacket { get; private set; }
        public IConfigProvider ConfigProvider { get; private set; }
        public IWhereRemProvider WhereRemProvider { get; private set; }

        /// <summary>
        /// 清除用户的全部配置
        /// </summary>
        public ValueText<bool> ResetUserConfig(EnEMUser user) => Sd.Write(s => { s.Configs.Remove(user.AutoId.ToString()); });

        public ValueText<bool> AfterUserLogin(EnEMUser user) => KnownUser(user);
        public ValueText<bool> CanSaveLesson(EnEMUser user) => KnownUser(user);

        private ValueText<bool> KnownUser(EnEMUser user) => Sd.Read(s =>
            s.Users.Exists(x => x.User.AutoId == user.AutoId) ? new ValueText<bool>(true) : new ValueText<bool>(false, "用户不存在"));
    }

    public class UserMngSvr : SvrObject, IUserMng_Svr
    {
        public UserMngSvr(ServerData sd) : base(sd) { }

        public ValueText<IList<ViewEMUser>> QueryUser(WhereList where) => Sd.Read(s =>
        {
            IList<ViewEMUser> rt = s.Users.ConvertAll(x => new ViewEMUser { AutoId = x.User.AutoId, LoginId = x.User.LoginId, Name = x.User.Name, CustomerName = x.User.CustomerName })
                .FindAll(x => where == null || where.IsMatch(x));
            return new ValueText<IList<ViewEMUser>>(rt);
        });

        /// <summary>
        /// 新用户的口令为空，登录后可修改
        /// </summary>
        public ValueText<EnEMUser> RegisterNewUser(EnEMUser value) => Sd.Write(s =>
        {
            string loginId = value.LoginId.SafeTrim();
            if (string.IsNullOrEmpty(loginId)) throw new RefuseException("登录名不能为空");
            if (s.FindUser(loginId) != null) throw new RefuseException("登录名已存在: " + loginId);
            var acc = new UserAccount { User = DataStore.Copy(value), Password = "" };
            acc.User.AutoId = s.NewId();
            acc.User.LoginId = loginId;
            s.Users.Add(acc);
            return new ValueText<EnEMUser>(acc.User);
        });

        /// <summary>
        /// 保存申请，待审核
        /// </summary>
        public ValueText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value) => Sd.Write(s =>
        {
            if (!s.Users.Exists(x => x.User.AutoId == value.UserId)) throw new RefuseException("用户不存在");
            s.InfoModifyRequests.Add(DataStore.Copy(value));
        });

        public ValueText<bool> ModifyUserPassword(EnEMUser user, string oldValue, string newValue) => Sd.Write(s =>
        {
            UserAccount acc = s.Users.Find(x => x.User.AutoId == user.AutoId);
            if (acc == null) throw new RefuseException("用户不存在");
            if (Sd.PasswordOf(acc) != oldValue) throw new RefuseException("原口令不正确");
            acc.Password = newValue ?? "";
        });

        public string GetUserName(string loginId) => Sd.Read(s =>
        {
            UserAccount acc = s.FindUser(loginId);
            return acc == null ? null : acc.User.Name;
        });
    }

    /// <summary>
    /// 每个用户一个配置对象
    /// </summary>
    public class ConfigProviderSvr : SvrObject, IConfigProvider
    {
        private readonly Dictionary<string, UserConfigSvr> Configs = new Dictionary<string, UserConfigSvr>();

        public ConfigProviderSvr(ServerData sd) : base(sd) { }

        public IConfig GetConfig(string userKey)
        {
            lock (Configs)
            {
                UserConfigSvr cfg;
                if (!Configs.TryGetValue(userKey, out cfg)) Configs.Add(userKey, cfg = new UserConfigSvr(Sd, userKey));
                return cfg;
            }
        }
    }

    /// <summary>
    /// 一个用户的配置，存于数据文件；写入即保存
    /// </summary>
    public class UserConfigSvr : SvrObject, IConfig
    {
        private readonly string UserKey;

        public UserConfigSvr(ServerData sd, string userKey) : base(sd)
        {
            UserKey = userKey;
        }

        /// <summary>
        /// 没有此项时为null
        /// </summary>
        public string ReadString(string section, string key) => Sd.Read(s =>
        {
            Dictionary<string, string> items;
            string value;
            return s.Configs.TryGetValue(UserKey, out items) && items.TryGetValue(section + "\n" + key, out value) ? value : null;
        });

        public void WriteString(string section, string key, string value)
        {
            Sd.Write(s =>
            {
                Dictionary<string, string> items;
                if (!s.Configs.TryGetValue(UserKey, out items)) s.Configs.Add(UserKey, items = new Dictionary<string, string>());
                items[section + "\n" + key] = value ?? "";
            });
        }

        public long ReadInt64(string section, string key, long defaultValue)
        {
            long rt;
            return long.TryParse(ReadString(section, key), out rt) ? rt : defaultValue;
        }

        public void WriteInt64(string section, string key, long value) => WriteString(section, key, value.ToString());
    }

    /// <summary>
    /// 每个用户一个查询条件容器（IWhereRem没有成员，无内容可存）
    /// </summary>
    public class WhereRemProviderSvr : MarshalByRefObject, IWhereRemProvider
    {
        private readonly Dictionary<string, UserWhereRemSvr> WhereRems = new Dictionary<string, UserWhereRemSvr>();

        public override object InitializeLifetimeService() => null;

        public IWhereRem GetWhereRem(string userKey)
        {
            lock (WhereRems)
            {
                UserWhereRemSvr rem;
                if (!WhereRems.TryGetValue(userKey, out rem)) WhereRems.Add(userKey, rem = new UserWhereRemSvr());
                return rem;
            }
        }
    }

    public class UserWhereRemSvr : MarshalByRefObject, IWhereRem
    {
        public override object InitializeLifetimeService() => null;
    }
}
