// Stand-in for UnityEngine.Input and KeyCode: there is no keyboard, no key is ever down.
namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return false; }
    }
}
