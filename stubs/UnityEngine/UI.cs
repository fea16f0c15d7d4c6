// Stand-in for Unity's UI components (UnityEngine.UI Text and Image) and the Unity Ads namespace,
// which Menu.cs names and uses nothing from. Nothing is drawn: the host shows their state.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }
}

namespace UnityEngine.Advertisements
{
}
