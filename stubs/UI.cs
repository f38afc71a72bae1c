// Stand-in for UnityEngine.UI: Text, Image and Scrollbar hold the values that the scripts set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }
}
