// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement). No scene file is
// read here: it keeps the names of the loaded scenes, as loading and unloading leave them.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<string> loaded = new List<string>();

        // A single load, as by default: it replaces every loaded scene.
        public static void LoadScene(string sceneName)
        {
            loaded.Clear();
            loaded.Add(sceneName);
        }

        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);

        public static void UnloadSceneAsync(string sceneName) => loaded.Remove(sceneName);
    }
}
