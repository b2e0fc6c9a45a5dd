// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): not Unity. Scenes are builders
// that the host registers under their names.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>The host registers the code that makes a scene's objects.</summary>
        public static void Register(string name, Action builder) { builders[name] = builder; }

        /// <summary>The current scene's objects are destroyed, then the scene is built and woken.
        /// Called during a frame, this happens at the frame's end.</summary>
        public static void LoadScene(string name)
        {
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (Engine.inFrame) { Engine.sceneToLoad = name; return; }
            Engine.Clear();
            Engine.loading = true;
            try { build(); }
            finally { Engine.loading = false; }
            Engine.WakeScene();
        }
    }
}
