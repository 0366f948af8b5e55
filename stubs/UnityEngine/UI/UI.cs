// Stand-in for the engine's UI package (UnityEngine.UI): an Image and a Text with their colour, so
// that fades and shown lines can be read back.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}
