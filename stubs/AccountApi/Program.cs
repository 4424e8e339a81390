// Stand-in for the product's account API, used for local runs and tests.
using System;
using System.Threading;

namespace DralaTor.Stubs.AccountApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            var server = new AccountApiServer();
            server.Start(port);
            Console.WriteLine("Account API stand-in listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
