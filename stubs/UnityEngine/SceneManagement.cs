// A stand-in for the Unity engine: scenes by name, built by the host's builders.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        // the host's part: the build's scenes in order, and the code that builds each one that it writes
        public static string[] scenes = { };
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(scenes[sceneBuildIndex]);
        }

        /// <summary>
        /// Loads at once, unlike Unity, which loads at the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject o in GameObject.all.ToList())
            {
                o.SetActive(false);
            }
            GameObject.all.Clear();
            active = new Scene { name = sceneName, buildIndex = Array.IndexOf(scenes, sceneName) };
            if (builders.TryGetValue(sceneName, out Action build))
            {
                build();
            }
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
