// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement). No scene file is
// read here: it keeps the names of the loaded scenes, as loading and unloading leave them, and
// counts the asynchronous loads and unloads asked for.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<string> loaded = new List<string>();
        public static int requests;

        // A single load, as by default: it replaces every loaded scene.
        public static void LoadScene(string sceneName)
        {
            loaded.Clear();
            loaded.Add(sceneName);
        }

        public static void LoadSceneAsync(string sceneName)
        {
            requests++;
            LoadScene(sceneName);
        }

        public static void UnloadSceneAsync(string sceneName)
        {
            requests++;
            loaded.Remove(sceneName);
        }
    }
}
