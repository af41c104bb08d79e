// Stand-in for the game engine's value types (UnityEngine): Vector2, Vector3, Quaternion, Ray, RaycastHit.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            // Every digit of each float is printed. Unity's Vector3 rounds to a fixed few
            // decimals.
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
        }
    }

    /// <summary>Plain rotation: it keeps the Euler angles it was made from.</summary>
    public struct Quaternion
    {
        Vector3 angles;

        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }

        internal static Quaternion Euler(Vector3 angles) { return new Quaternion { angles = angles }; }

        public Vector3 eulerAngles { get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); } }

        static float Wrap(float angle) { return (angle % 360 + 360) % 360; }

        public override string ToString() { return eulerAngles.ToString(); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }
}
