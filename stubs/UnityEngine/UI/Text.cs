// Stand-in for UnityEngine.UI.Text: a component that keeps its text.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
