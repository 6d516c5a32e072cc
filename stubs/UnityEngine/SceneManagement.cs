// Stand-in for the Unity engine (UnityEngine.SceneManagement), written for this project.
// Scenes are made by builders that the host registers (EngineHost.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current frame (at once outside a frame and a load).</summary>
        public static void LoadScene(string sceneName)
        {
            if (EngineHost.inStep || EngineHost.loading) EngineHost.pendingScene = sceneName;
            else EngineHost.LoadScene(sceneName);
        }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.activeScene }; }
    }
}
