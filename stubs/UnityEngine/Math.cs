// Stand-in of Unity's Vector3 and Quaternion, as far as the scripts and the engine's part use them.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// Unlike Unity's Quaternion, this one has no identity, no product of two rotations and no
    /// public Euler; it gives only the vector rotation that Transform.Translate uses.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        // Euler angles in degrees, applied about z, then x, then y, as the engine does.
        internal static Quaternion Euler(Vector3 angles)
        {
            double d = Math.PI / 360;
            double cx = Math.Cos(angles.x * d), sx = Math.Sin(angles.x * d);
            double cy = Math.Cos(angles.y * d), sy = Math.Sin(angles.y * d);
            double cz = Math.Cos(angles.z * d), sz = Math.Sin(angles.z * d);
            return new Quaternion
            {
                x = (float)(cy * sx * cz + sy * cx * sz),
                y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz),
                w = (float)(cy * cx * cz + sy * sx * sz)
            };
        }

        // Rotates the vector: v + 2w(q×v) + 2q×(q×v).
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 t = Cross(q, v);
            t = new Vector3(2 * t.x, 2 * t.y, 2 * t.z);
            Vector3 u = Cross(q, t);
            return new Vector3(v.x + q.w * t.x + u.x, v.y + q.w * t.y + u.y, v.z + q.w * t.z + u.z);
        }

        static Vector3 Cross(Quaternion q, Vector3 v)
        {
            return new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
        }
    }
}
