// Stand-in for Unity's rendering parts (Renderer, MeshRenderer, MeshFilter, Mesh, CombineInstance, ParticleSystem,
// Matrix4x4): plain state, nothing is drawn; Matrix4x4 multiplies for real.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_Material;
        public Material sharedMaterial
        {
            // A renderer with no material assigned hands out a new blank Material, made on first
            // read and then kept; Unity returns null there.
            get { if (m_Material == null) m_Material = new Material(); return m_Material; }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// mesh is the shared mesh itself; Unity's mesh getter instead gives a per-filter copy, so
        /// edits here reach every user of the mesh.
        /// </summary>
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public sealed class Mesh : Object
    {
        /// <summary>
        /// Empty: the target mesh stays unchanged, whereas Unity merges the given meshes into it.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices) { }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public void Play() { }
    }

    public struct Matrix4x4
    {
        public float m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33;

        float this[int row, int col]
        {
            get
            {
                switch (row + col * 4)
                {
                    case 0: return m00; case 1: return m10; case 2: return m20; case 3: return m30;
                    case 4: return m01; case 5: return m11; case 6: return m21; case 7: return m31;
                    case 8: return m02; case 9: return m12; case 10: return m22; case 11: return m32;
                    case 12: return m03; case 13: return m13; case 14: return m23; default: return m33;
                }
            }
            set
            {
                switch (row + col * 4)
                {
                    case 0: m00 = value; break; case 1: m10 = value; break; case 2: m20 = value; break; case 3: m30 = value; break;
                    case 4: m01 = value; break; case 5: m11 = value; break; case 6: m21 = value; break; case 7: m31 = value; break;
                    case 8: m02 = value; break; case 9: m12 = value; break; case 10: m22 = value; break; case 11: m32 = value; break;
                    case 12: m03 = value; break; case 13: m13 = value; break; case 14: m23 = value; break; default: m33 = value; break;
                }
            }
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 r = new Matrix4x4();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    float s = 0f;
                    for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j];
                    r[i, j] = s;
                }
            return r;
        }

        // translation * rotation * scale
        internal static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s)
        {
            Matrix4x4 m = new Matrix4x4();
            for (int c = 0; c < 3; c++)
            {
                Vector3 axis = q * new Vector3(c == 0 ? 1f : 0f, c == 1 ? 1f : 0f, c == 2 ? 1f : 0f) * (c == 0 ? s.x : c == 1 ? s.y : s.z);
                m[0, c] = axis.x; m[1, c] = axis.y; m[2, c] = axis.z;
            }
            m.m03 = t.x; m.m13 = t.y; m.m23 = t.z; m.m33 = 1f;
            return m;
        }

        // inverse of TRS(t, q, s): scale⁻¹ * rotation⁻¹ * translation⁻¹
        internal static Matrix4x4 InverseTRS(Vector3 t, Quaternion q, Vector3 s)
        {
            Vector3 inv = new Vector3(s.x == 0f ? 0f : 1f / s.x, s.y == 0f ? 0f : 1f / s.y, s.z == 0f ? 0f : 1f / s.z);
            Quaternion qi = Quaternion.Inverse(q);
            Matrix4x4 m = new Matrix4x4();
            for (int c = 0; c < 3; c++)
            {
                Vector3 col = qi * new Vector3(c == 0 ? 1f : 0f, c == 1 ? 1f : 0f, c == 2 ? 1f : 0f);
                m[0, c] = col.x * inv.x; m[1, c] = col.y * inv.y; m[2, c] = col.z * inv.z;
            }
            Vector3 p = qi * -t;
            m.m03 = p.x * inv.x; m.m13 = p.y * inv.y; m.m23 = p.z * inv.z; m.m33 = 1f;
            return m;
        }
    }
}
