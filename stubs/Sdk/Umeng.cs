// Stand-in for the Umeng analytics Unity plugin (Umeng.Analytics, Umeng.GA): events and purchases are logged,
// nothing is sent.
namespace Umeng
{
    public class Analytics
    {
        public static void Event(string eventId)
        {
            UnityEngine.Debug.Log("[Umeng] event " + eventId);
        }
    }

    public class GA : Analytics
    {
        public static void Buy(string item, int amount, double price)
        {
            UnityEngine.Debug.Log("[Umeng] buy " + item + " x" + amount + " price " + price);
        }
    }
}
