// Stand-in for the engine's UI text (UnityEngine.UI.Text): a label's text, colour and font size.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize = 50;
    }
}
