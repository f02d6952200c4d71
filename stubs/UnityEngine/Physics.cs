// Stand-in for Unity's physics parts (Collider, BoxCollider, Rigidbody, LayerMask): plain state, no simulation.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Rigidbody : Component { }

    public struct LayerMask
    {
        static readonly string[] s_BuiltinLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName) { return System.Array.IndexOf(s_BuiltinLayers, layerName); }
    }
}
