// Stand-in for Unity's UI package (UnityEngine.UI): the fields of the widgets that the scripts use.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color32 color;
    }

    public class Slider : Component { public float value; }

    public class Dropdown : Component { public int value; }
}
