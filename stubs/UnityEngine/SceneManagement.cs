// Stand-in for the engine's scene manager (UnityEngine.SceneManagement): the host sets the build's scene list and
// builds a scene's objects when it loads; a load takes effect at the next frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static string[] scenes = new string[0]; // the build's scene list, set by the host
        public static Action<Scene> sceneLoaded;       // the host builds the scene's objects
        static Scene active;
        static string pending;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int buildIndex)
        {
            if (Application.CanStreamedLevelBeLoaded(buildIndex)) pending = scenes[buildIndex];
            else Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded");
        }
        public static void LoadScene(string name)
        {
            if (Application.CanStreamedLevelBeLoaded(name)) pending = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded");
        }

        internal static void ApplyLoad()
        {
            if (pending == null) return;
            Engine.objects.Clear();
            Engine.coroutines.Clear();
            active = new Scene { name = pending };
            pending = null;
            sceneLoaded?.Invoke(active);
        }
    }
}
