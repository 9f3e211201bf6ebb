using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: registers each scene's roots as the scene files would hold them, declares the
/// animation events that the clips would send, loads "Logo", then runs frames and reads the
/// player's lines: tap NAME, type NAME TEXT, back, wait SECONDS, look, quit.
/// </summary>
public static class Program
{
    public static void Register()
    {
        Engine.RegisterScene("Logo", typeof(LogoSceneManager));
    }

    public static int Main(string[] args)
    {
        if (Array.IndexOf(args, "--log") >= 0) Debug.Output = Console.Error;
        Register();
        SceneManager.LoadScene("Logo");
        string scene = "";
        void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f && !Application.HasQuit)
            {
                Engine.Frame();
                if (Engine.ActiveScene != scene) Console.WriteLine("[scene " + (scene = Engine.ActiveScene) + "]");
            }
        }
        Run(1f);
        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                switch (words[0])
                {
                    case "tap": Device.Tap(words[1]); Run(1f); break;
                    case "type": Device.Type(words[1], words.Length > 2 ? words[2] : ""); Run(1f); break;
                    case "back": Device.Back(); Run(1f); break;
                    case "wait": Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    case "look": Console.Write(Device.Look()); break;
                    case "quit": return 0;
                    default: Console.WriteLine("? tap NAME | type NAME TEXT | back | wait SECONDS | look | quit"); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine(e.Message);
            }
        }
        if (Application.HasQuit) Console.WriteLine("[quit]");
        return 0;
    }
}
