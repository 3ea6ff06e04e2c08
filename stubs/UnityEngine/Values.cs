// Stand-in for the Unity engine (UnityEngine.dll): value types and small statics. Not Unity's code.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        /// <summary>
        /// Prints each float unrounded in the current culture, unlike Unity, which formats
        /// components to a fixed number of decimals. Vector3 and Color below print the same way.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color gray { get { return new Color(.5f, .5f, .5f); } }
        public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min { get { return center - size * .5f; } }
        public Vector3 max { get { return center + size * .5f; } }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0, 0) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Min(float a, float b) { return a < b ? a : b; }
    }

    /// <summary>Seeded, so runs repeat; Player.Reset reseeds.</summary>
    public static class Random
    {
        internal static System.Random rng = new System.Random(1);
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280, and height always 720, unlike Unity, where both give the current window or
        /// display size in pixels.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
    }
}
