// Stand-in for the product's server (it can't be had here): a console program,
// "SimpleVCServer.exe [port]" (default 8090), data in SimpleVCServer.dat beside it, accounts in users.txt.
using System;
using System.IO;

namespace SimpleVCServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            using (ServerHost.Start(port, Path.Combine(dir, "SimpleVCServer.dat"), Path.Combine(dir, "users.txt")))
            {
                Console.WriteLine("SimpleVCServer: http://localhost:" + port + "/VC4WS (tcp 127.0.0.1:" + port + ")，按回车键停止");
                if (Console.ReadLine() == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
