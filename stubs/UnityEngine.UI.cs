// Stand-in for Unity's UI (namespace UnityEngine.UI), written from the calls in src/ and example/: nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class RawImage : Behaviour { }
}
