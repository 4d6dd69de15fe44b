// A plain stand-in for Unity's UI and scene loading, as the game's scripts and the example call them.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Image : Component { public Sprite sprite; }

    public class Button : Component { public Image image; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string activeScene;
        public static System.Action<string> build;
        //The old scene is gone, and the example's builder makes the new one
        public static void LoadScene(string name)
        {
            // Loads at once, unlike Unity, which finishes loading in a later frame.
            Engine.scene.Clear();
            activeScene = name;
            build(name);
        }
    }
}
