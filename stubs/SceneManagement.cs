// Stand-in for the Unity engine's scene manager; it is not the engine. Scenes are built by the
// builders that the host registers with Engine.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The scene is built before the next frame; the rest of the caller still runs.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.sceneName };
        }
    }
}
