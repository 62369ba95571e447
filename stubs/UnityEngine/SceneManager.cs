// Stand-in for UnityEngine.SceneManagement: loading a scene unloads the current one (Host.UnloadScene)
// and remembers the new name; what the scene holds is the host's to build.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "";

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string sceneName)
        {
            Host.UnloadScene();
            active = sceneName;
            if (Host.BuildScene != null) Host.BuildScene(sceneName);
        }
    }
}
