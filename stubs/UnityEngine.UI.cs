// Stand-in for Unity's UI components (UnityEngine.UI): plain components holding what the scripts set.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Component
    {
    }
}
