// Stand-in for the Unity engine (not Unity's code): the UI components the scripts read and write.
namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleRight
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = string.Empty;

        public Color color { get; set; }

        public TextAnchor alignment { get; set; }
    }

    public class InputField : Component
    {
        public string text { get; set; } = string.Empty;

        public bool interactable { get; set; } = true;
    }

    public class Button : Component
    {
        public bool interactable { get; set; } = true;
    }
}
