// Stand-in for the Unity engine (not Unity's code): vectors, rotations, colours and the maths the scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0f, 1f);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        // Steps from current toward target by at most maxDistanceDelta, never past it.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(target, current);
            if (distance <= maxDistanceDelta || distance == 0f)
            {
                return target;
            }
            float k = maxDistanceDelta / distance;
            return new Vector3(current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k,
                current.z + (target.z - current.z) * k);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360.0;
            // A zero axis gives NaN parts here, while Unity returns the identity rotation for it.
            float s = (float)Math.Sin(half) / Vector3.Distance(axis, new Vector3(0f, 0f, 0f));
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        // Turns from a toward b along the shorter arc; t is clamped to 0..1.
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            double sign = dot < 0 ? -1 : 1;
            dot = Math.Abs(dot);
            double wa = 1 - t;
            double wb = t * sign;
            if (dot < 0.9995)
            {
                double theta = Math.Acos(dot);
                wa = Math.Sin((1 - t) * theta) / Math.Sin(theta);
                wb = Math.Sin(t * theta) / Math.Sin(theta) * sign;
            }
            Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y),
                (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            float norm = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / norm, q.y / norm, q.z / norm, q.w / norm);
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180.0 / Math.PI);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1f, 0f, 0f, 1f);

        public static Color white => new Color(1f, 1f, 1f, 1f);
    }
}
