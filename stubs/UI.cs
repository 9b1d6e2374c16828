// Stand-in for Unity's UI module (namespace UnityEngine.UI): a text element keeps its text.
namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text;
    }
}
