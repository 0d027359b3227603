// Stand-in for the Unity engine's value types: Vector3, Vector4, Quaternion (kept as Euler
// angles), Color and LayerMask.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>The point a fraction t (held between 0 and 1) of the way from a to b.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static readonly Quaternion identity = new Quaternion();
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
    }

    /// <summary>
    /// This stub's LayerMask holds no value and has no int conversions, unlike Unity's LayerMask,
    /// which carries a layer bit mask and converts to and from int.
    /// </summary>
    public struct LayerMask
    {
    }
}
