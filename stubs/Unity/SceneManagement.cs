// Stand-in for UnityEngine.SceneManagement: scenes load the roots that the start registered for them.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Finishes the frame, destroys all but the DontDestroyOnLoad objects and makes the scene's roots.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
    }
}
