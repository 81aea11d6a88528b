// A stand-in for the game's server, not the server itself: it answers the client's requests
// from memory so that the game can be played and tested on this machine.
using System;
using System.Threading;

namespace GameServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            Server server = new Server(port);
            server.Start();
            Console.WriteLine("Stand-in for the game's server listening on http://localhost:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
