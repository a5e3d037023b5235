/*
 * Client-side access to the server over .NET Remoting. The constructor takes an http-style
 * address, keeps only its host and port, makes sure a TCP client channel is registered once per
 * process, and gets a proxy to the object at ObjectUri. Every method and property simply forwards
 * to that proxy, so each call is a remote call and any failure comes back as an exception from the
 * proxy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.Model;
using TorsaRen.BizStruts.BizLog;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.WSAdapter
{
    /// <summary>
    /// 服务器的客户端适配：http地址的主机与端口上以.NET Remoting(TcpChannel, 二进制格式)连接对象VC4WS。
    /// 构造时不连接，地址无应答时第一次调用即抛出异常
    /// </summary>
    public class WSAdapterImpl : IServerAdapter
    {
        /// <summary>
        /// 服务器对象的URI
        /// </summary>
        public const string ObjectUri = "VC4WS";

        /// <summary>
        /// Static, so the check and registration of the channel is done by only one constructor at
        /// a time across all instances.
        /// </summary>
        private static readonly object ChannelLock = new object();
        private readonly IServerAdapter Server;

        /// <param name="url">服务地址，如 http://localhost:8090/VC4WS</param>
        public WSAdapterImpl(string url)
        {
            ServiceUrl = url;
            // A malformed url throws here, before any channel is registered.
            Uri uri = new Uri(url);
            RegisterClientChannel();
            Server = (IServerAdapter)Activator.GetObject(typeof(IServerAdapter), "tcp://" + uri.Host + ":" + uri.Port + "/" + ObjectUri);
        }

        /// <summary>
        /// 每个进程注册一次客户端通道；已有tcp通道（如同一进程中的服务器）时不再注册
        /// </summary>
        private static void RegisterClientChannel()
        {
            lock (ChannelLock)
            {
                // Any TcpChannel, whether client or server, can make outgoing calls, and
                // registering a second channel with the default name "tcp" would throw.
                foreach (IChannel channel in ChannelServices.RegisteredChannels)
                    if (channel is TcpChannel || channel is TcpClientChannel) return;
                // false turns off security on this channel.
                ChannelServices.RegisterChannel(new TcpClientChannel(), false);
            }
        }

        /// <summary>
        /// 构造时给出的http地址
        /// </summary>
        public string ServiceUrl { get; private set; }

        /// <summary>
        /// Nothing is cached in this class: every call and every property read below is a new call
        /// to the server.
        /// </summary>
        public EnServiceInfo GetServiceInfo() => Server.GetServiceInfo();
        public IList<ViewEMUser> QueryUser(WhereList where) => Server.QueryUser(where);
        public ValueText<EnLoginResult> Login(string loginName, string password) => Server.Login(loginName, password);
        public void Logout() => Server.Logout();
        public string BuileWebPublishTempKey(long solutionId) => Server.BuileWebPublishTempKey(solutionId);
        public ValueText<bool> TestGetSolutionContainer(long solutionId, string publishKey, string tempKey) => Server.TestGetSolutionContainer(solutionId, publishKey, tempKey);

        public IBizLogMng BizLog => Server.BizLog;
        public IEmBizConfig BizConfig => Server.BizConfig;
        public IUserMng_Svr UserMng => Server.UserMng;
        public ISolutionMng_Svr SolutionMng => Server.SolutionMng;
        public IBaseDataMng_Svr BaseData => Server.BaseData;
        public ILessonMng_Svr LessonMng => Server.LessonMng;
        public IRuleGroupMng_Svr RuleGroupMng => Server.RuleGroupMng;
        public IRuleValueMng_Svr RuleValueMng => Server.RuleValueMng;
        public IDataPacketBuilder SolutionDataPacket => Server.SolutionDataPacket;
        public IConfigProvider ConfigProvider => Server.ConfigProvider;
        public IWhereRemProvider WhereRemProvider => Server.WhereRemProvider;
        public ValueText<bool> ResetUserConfig(EnEMUser user) => Server.ResetUserConfig(user);
        public ValueText<bool> AfterUserLogin(EnEMUser user) => Server.AfterUserLogin(user);
        public ValueText<bool> CanSaveLesson(EnEMUser user) => Server.CanSaveLesson(user);
    }
}
