// Stand-in for the game's server: HTTP on 127.0.0.1, the packets' encryption, and the endpoints of
// NetworkManager.SetStateURL doing what their names say to the companies that register.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public partial class GameServer : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();
    // The packets' key and IV, fresh at each start: Fcall gives it to every client, so that the notice, which is
    // asked for without a session, can be read by all of them.
    readonly KeyValuePair<string, string> m_Key = new KeyValuePair<string, string>(RandomText(16), RandomText(16));
    readonly object m_Lock = new object();
    readonly Thread m_Thread;

    public string Url { get; private set; }
    public readonly List<Company> Companies = new List<Company>();
    public readonly List<string> Notices = new List<string>();
    /// <summary>The app version that the server reports (YG).</summary>
    public string AppVersion = "1.0.0";
    public int AppCode = 1;
    /// <summary>A test's own endpoints that fail, as a server that cannot carry them out.</summary>
    public readonly HashSet<int> Failing = new HashSet<int>();

    public GameServer(int port)
    {
        Url = "http://127.0.0.1:" + port;
        m_Listener.Prefixes.Add(Url + "/");
        m_Listener.Start();
        m_Thread = new Thread(Serve) { IsBackground = true };
        m_Thread.Start();
    }

    public void Dispose()
    {
        try { m_Listener.Stop(); m_Listener.Close(); } catch (ObjectDisposedException) { }
    }

    public Company Find(string email) { lock (m_Lock) return Companies.FirstOrDefault(c => c.Email == email); }

    void Serve()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext context;
            try { context = m_Listener.GetContext(); }
            catch (Exception) { return; }
            ThreadPool.QueueUserWorkItem(_ => Answer(context));
        }
    }

    void Answer(HttpListenerContext context)
    {
        string body;
        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
        string path = context.Request.Url.AbsolutePath;
        string reply;
        int status = 200;
        try
        {
            lock (m_Lock) reply = Dispatch(path.Substring(path.LastIndexOf('/') + 1), body);
        }
        catch (Exception e)
        {
            status = 500;
            reply = e.Message;
        }
        byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "");
        context.Response.StatusCode = reply == null ? 404 : status;
        context.Response.ContentType = "text/plain; charset=utf-8";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    string Dispatch(string page, string body)
    {
        if (page == "Fcall.jsp")
        {
            // The key and IV where Read_Fcall takes them: characters 16-31 and 48-63.
            return RandomText(16) + m_Key.Key + RandomText(16) + m_Key.Value;
        }
        if (!page.StartsWith("IK_US") || !page.EndsWith(".jsp")) return null;
        int number = int.Parse(page.Substring(5, 3));
        if (Failing.Contains(number)) throw new InvalidOperationException(page + " failed");
        if (number == 38) return Seal(Notice(), m_Key);
        var request = (JsonObject)JsonNode.Parse(Encoding.UTF8.GetString(Crypt(m_Key, Convert.FromBase64String(body), false)));
        return Seal(Handle(number, request), m_Key);
    }

    static string Seal(JsonObject reply, KeyValuePair<string, string> key)
    {
        return Convert.ToBase64String(Crypt(key, Encoding.UTF8.GetBytes(reply.ToJsonString()), true));
    }

    static byte[] Crypt(KeyValuePair<string, string> key, byte[] data, bool encrypt)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Encoding.UTF8.GetBytes(key.Key);
            byte[] iv = Encoding.UTF8.GetBytes(key.Value);
            return encrypt ? aes.EncryptCbc(data, iv, PaddingMode.PKCS7) : aes.DecryptCbc(data, iv, PaddingMode.PKCS7);
        }
    }

    static readonly Random s_Random = new Random();
    static string RandomText(int length)
    {
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        lock (s_Random) return new string(Enumerable.Range(0, length).Select(_ => chars[s_Random.Next(chars.Length)]).ToArray());
    }

    // ---- reply pieces ------------------------------------------------------------------------------

    static JsonObject Result(int code, string msg = "")
    {
        return new JsonObject { ["result"] = new JsonObject { ["msg"] = msg, ["code"] = code } };
    }

    static string Str(JsonObject request, string field) { return request[field]?.ToString() ?? ""; }
    static int Int(JsonObject request, string field) { return int.Parse(Str(request, field)); }
    static long Long(JsonObject request, string field) { return long.Parse(Str(request, field)); }

    static JsonObject Goods(Company c) { return new JsonObject { ["AB"] = c.Gold, ["AA"] = c.Cash, ["AP"] = c.Union }; }

    static JsonObject CompanyGroup(Company c)
    {
        return new JsonObject
        {
            ["CI"] = c.Email, ["CN"] = c.Name, ["CL"] = c.Level, ["CR"] = c.Office, ["CA"] = c.Key, ["CD"] = c.Day,
            ["CS"] = c.Grade, ["CB"] = c.Win, ["CE"] = c.Lose, ["CC"] = c.RankSales, ["CF"] = c.Quest, ["CG"] = c.QuestCount,
            ["CT"] = c.Tutorial,
        };
    }

    static JsonArray StaffGroup(Company c)
    {
        return new JsonArray(c.Staff.Select(s => (JsonNode)new JsonObject
        {
            ["SI"] = s.SI, ["SA"] = s.SA, ["SB"] = s.SB, ["SC"] = s.SC, ["SD"] = s.SD, ["SE"] = s.SE, ["SF"] = s.SF,
            ["SG"] = s.SG, ["SH"] = s.SH, ["SJ"] = s.SJ, ["SK"] = s.SK, ["GROUPIC"] = Costumes(s),
        }).ToArray());
    }

    static JsonArray Costumes(Staff s)
    {
        return new JsonArray(s.Costumes.Select(x => (JsonNode)new JsonObject { ["SM"] = x.SM, ["SN"] = x.SN, ["SU"] = x.SU }).ToArray());
    }

    static JsonArray Products(Company c)
    {
        return new JsonArray(c.Products.Select(p => (JsonNode)new JsonObject { ["SU"] = p.SU, ["SV"] = p.SV, ["SW"] = p.SW, ["SX"] = p.SX }).ToArray());
    }

    static JsonArray List<T>(IEnumerable<T> items, Func<T, JsonObject> row) { return new JsonArray(items.Select(i => (JsonNode)row(i)).ToArray()); }

    static JsonArray Contracts(List<Contract> list, string typeField)
    {
        return List(list, k => new JsonObject { ["RL"] = k.RL, ["SV"] = k.SV, ["CN"] = k.CN, ["SW"] = k.SW, [typeField] = k.RC });
    }
}
