// Stand-in for Unity's scene module (UnityEngine.SceneManagement): a scene is built by a method
// that the host puts in the scenes table under the scene's name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("scene: " + sceneName);
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                if (!gameObject.kept)
                {
                    Object.Destroy(gameObject);
                }
            }
            // Built at once; Unity loads next frame.
            scenes[sceneName]();
        }
    }
}
