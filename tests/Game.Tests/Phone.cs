using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A run of the game as the player starts it: the server stand-in on a free port, the settings pointing
/// at it, the scenes registered as the start registers them, and the phone's taps.
/// </summary>
public sealed class Phone : IDisposable
{
    public readonly GameServer Server;

    public Phone(GameServer server = null)
    {
        Server = server ?? new GameServer(FreePort());
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
    }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static CompanyManager.CompanyInfo Company { get { return Singleton<CompanyManager>.Instance.m_MyCompanyInfo; } }

    /// <summary>Starts the app as the player: logo, then the title screen once sign-in is done; the phone's
    /// storage in memory, or kept in the given file as the start keeps it.</summary>
    public void Launch(string player, string prefsFile = null)
    {
        Environment.SetEnvironmentVariable("PLAYER_ID", player);
        Engine.Reset();
        if (prefsFile != null) PlayerPrefs.KeepIn(prefsFile);
        UnityEngine.Random.InitState(1);
        MainManager.InGamePause = false;
        Program.Register();
        SceneManager.LoadScene("Logo");
        Until(() => Engine.ActiveScene == "TableLoad" && TableLoadManager.instans.go_StartGame.activeSelf, 20);
        Run(1);
    }

    /// <summary>Through the synopsis to the check of the player: a new one is asked for a name.</summary>
    public void Enter(string companyName = null)
    {
        Tap("btn_BG");
        Tap("btn_Next");
        if (companyName != null)
        {
            Device.Type("ip_Name", companyName);
            Tap("SCN/btn_Confirm");
        }
        Until(() => Engine.ActiveScene == "BusinessWarfare" && !Singleton<PopupManager>.Instance.pop_LoadingPopup2.isShow(), 20);
        Run(1);
    }

    public void Tap(string name) { Device.Tap(name); Run(1); }
    public void Back() { Device.Back(); Run(1); }
    public static void Run(float seconds) { Engine.Run(seconds); }

    public static void Until(Func<bool> condition, float seconds)
    {
        if (!Engine.RunUntil(condition, seconds))
            throw new TimeoutException("not reached in " + seconds + " s; errors: " + string.Join(" | ", Engine.Errors.Select(e => e.Message)) + "\n" + Device.Look());
    }

    public static string Screen { get { return Device.Look(); } }

    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(true); }

    public void Dispose()
    {
        Engine.Reset();
        Server.Dispose();
    }
}
