// A stand-in for Unity's UI text and scene loading, not Unity.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();
        public static string activeScene;
        internal static bool loading;
        public static void LoadScene(string name) => (activeScene, loading) = (name, true);
    }
}
