// Stand-in for Unity's UI and scene modules (UnityEngine.UI, UnityEngine.SceneManagement), not a
// rebuild of them: only the members that the game's scripts call.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace but call nothing in it: the game has a single scene.
    public static class SceneManager
    {
    }
}
