// Stand-in for UnityEngine.Networking.UnityWebRequest: only the url the game sets (it never sends one).
namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        public string url { get; set; }
    }
}
