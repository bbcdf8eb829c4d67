// Plain stand-in for TextMeshPro (TMPro): a UI text that holds its string. Nothing is drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
