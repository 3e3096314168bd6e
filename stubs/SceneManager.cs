// Stand-in for UnityEngine.SceneManagement: a load takes effect at the end of the frame, with the
// scene that the host registered under its name (Engine.AddScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.PendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };
    }
}
