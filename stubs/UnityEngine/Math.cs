// Stand-in for the Unity engine's math types (Unity is not rebuilt), computing as Unity does.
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp(t, 0, 1);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }
    }

    /// <summary>
    /// Holds a rotation as its Euler angles, turned z, then x, then y, as Unity turns them.
    /// </summary>
    public struct Quaternion
    {
        /// <summary>
        /// Unity keeps a quaternion and hands back an Euler triple of its own choosing, which can
        /// differ from the one given. This stub returns the angles as given, each wrapped into 0 to
        /// 360.
        /// </summary>
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = new Vector3(Mathf.Repeat(euler.x, 360), Mathf.Repeat(euler.y, 360), Mathf.Repeat(euler.z, 360)) };
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            Vector3 e = rotation.eulerAngles * (float)(Math.PI / 180);
            v = new Vector3(v.x * (float)Math.Cos(e.z) - v.y * (float)Math.Sin(e.z), v.x * (float)Math.Sin(e.z) + v.y * (float)Math.Cos(e.z), v.z);
            v = new Vector3(v.x, v.y * (float)Math.Cos(e.x) - v.z * (float)Math.Sin(e.x), v.y * (float)Math.Sin(e.x) + v.z * (float)Math.Cos(e.x));
            return new Vector3(v.x * (float)Math.Cos(e.y) + v.z * (float)Math.Sin(e.y), v.y, v.z * (float)Math.Cos(e.y) - v.x * (float)Math.Sin(e.y));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;

        /// <summary>
        /// Lerps the shorter way round, so 350 to 10 passes through 0.
        /// </summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360);
            if (delta > 180)
            {
                delta -= 360;
            }
            return a + delta * Clamp(t, 0, 1);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            // A seed replays System.Random's sequence, not the one Unity gives for the same seed.
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The int form leaves max out, as in Unity.
        /// </summary>
        public static int Range(int min, int max) => generator.Next(min, max);
        /// <summary>
        /// Max is never reached here, since NextDouble stays below 1; Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }
}
