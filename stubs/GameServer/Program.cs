// Stand-in for the game's server: `dotnet run --project stubs/GameServer -- PORT` serves http://127.0.0.1:PORT.
using System;
using System.Threading;

public static class ServerStart
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        using (var server = new GameServer(port))
        {
            Console.WriteLine("game server stand-in on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
