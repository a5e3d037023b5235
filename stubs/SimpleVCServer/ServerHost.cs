// Stand-in for the product's server (it can't be had here): hosts the server object VC4WS on a
// .NET Remoting TcpChannel (binary formatter) bound to 127.0.0.1.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

namespace SimpleVCServer
{
    /// <summary>
    /// 运行中的服务器；Dispose即停止
    /// </summary>
    public sealed class ServerHost : IDisposable
    {
        public const string ObjectUri = "VC4WS";

        private readonly TcpChannel Channel;
        private readonly ServerBizLogic Server;

        private ServerHost(TcpChannel channel, ServerBizLogic server)
        {
            Channel = channel;
            Server = server;
        }

        /// <summary>
        /// 在port上开始服务，数据存于dataFile（没有时新建），帐号取自usersFile
        /// </summary>
        public static ServerHost Start(int port, string dataFile, string usersFile)
        {
            var server = new ServerBizLogic(new ServerData(dataFile, usersFile), port);
            var props = new Hashtable { ["name"] = "VC4WS_" + port, ["port"] = port, ["bindTo"] = "127.0.0.1" };
            var channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(),
                new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full });
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(server, ObjectUri);
            return new ServerHost(channel, server);
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(Server);
            ChannelServices.UnregisterChannel(Channel);
        }
    }
}
