// A plain stand-in for the Unity engine, written from what the scripts call: vectors, rotation, maths, time, random, log.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        /// <summary>
        /// This stub compares exactly, unlike Unity's ==, which counts vectors a tiny distance
        /// apart as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        // Degrees about z, then x, then y.
        public static Quaternion Euler(Vector3 e)
        {
            float h = (float)System.Math.PI / 360f;
            float sx = (float)System.Math.Sin(e.x * h), cx = (float)System.Math.Cos(e.x * h);
            float sy = (float)System.Math.Sin(e.y * h), cy = (float)System.Math.Cos(e.y * h);
            float sz = (float)System.Math.Sin(e.z * h), cz = (float)System.Math.Cos(e.z * h);
            return new Quaternion(cz * cy * sx + sz * cx * sy, cz * cx * sy - sz * cy * sx,
                sz * cy * cx - cz * sy * sx, cz * cy * cx + sz * sy * sx);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
    }

    public static class Time
    {
        // A fixed frame of 0.02 s.
        public static float deltaTime => 0.02f;
    }

    public static class Random
    {
        // A fixed seed, so that runs repeat.
        internal static System.Random source = new System.Random(1);
        /// <summary>
        /// max never comes out here, since NextDouble stays below 1, unlike Unity's float Range,
        /// which can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void LogError(object message) => System.Console.Error.WriteLine(message);
    }
}
