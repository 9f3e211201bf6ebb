// Stand-in for the game's server: `dotnet run --project stubs/GameServer -- PORT [Field=Value ...]` serves
// http://127.0.0.1:PORT; each Field=Value sets that public field of the server (StartTutorial=0, StartGold=50000),
// Notice=TEXT posts the operator's notice and Coupon=CODE,GOLD,CASH issues a coupon.
using System;
using System.Linq;
using System.Threading;

public static class ServerStart
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        using (var server = new GameServer(port))
        {
            foreach (string[] kv in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
            {
                string[] coupon = kv[1].Split(',');
                if (kv[0] == "Notice") server.Notices.Add(kv[1]);
                else if (kv[0] == "Coupon") server.AddCoupon(coupon[0], long.Parse(coupon[1]), int.Parse(coupon[2]));
                else typeof(GameServer).GetField(kv[0]).SetValue(server, Convert.ChangeType(kv[1], typeof(GameServer).GetField(kv[0]).FieldType));
            }
            Console.WriteLine("game server stand-in on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
