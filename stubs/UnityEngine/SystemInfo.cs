// Stand-in for UnityEngine.SystemInfo: a fixed device id (settable by the host).
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef0123456789abcdef";
    }
}
