// Stand-in for a GST Suvidha Provider (GSP) server, which can't be had here: it starts
// GspStubServer on 127.0.0.1 at the port given (8080 by default) and serves until stopped.
using System;
using System.Threading;

namespace GspStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            var server = new GspStubServer();
            server.Start(port);
            Console.WriteLine("GSP stand-in listening on " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
