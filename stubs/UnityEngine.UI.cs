// Stand-in for the Unity engine's UI and scene loading.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public float fillAmount; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        /// <summary>
        /// Only records the name, at once. Unity loads the scene on the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}
