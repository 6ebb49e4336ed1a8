// Stands in for the game engine's (Unity's) math, time, random and debug types; the vector and
// rotation math is handed on to System.Numerics.
using System;
using Num = System.Numerics;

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

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 left => new Vector3(-1, 0, 0);

        internal Num.Vector3 N => new Num.Vector3(x, y, z);
        internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.N + b.N);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);
        public static Vector3 operator *(Vector3 a, float f) => From(a.N * f);
        public static Vector3 operator *(float f, Vector3 a) => From(a.N * f);
        public static Vector3 operator /(Vector3 a, float f) => From(a.N / f);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => From(Num.Vector3.Lerp(a.N, b.N, Mathf.Clamp(t, 0, 1)));
        public static float Distance(Vector3 a, Vector3 b) => Num.Vector3.Distance(a.N, b.N);
        public static Vector3 Scale(Vector3 a, Vector3 b) => From(a.N * b.N);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        internal Num.Quaternion q;

        internal Quaternion(Num.Quaternion q)
        {
            this.q = q;
        }

        public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

        // The engine turns about z, then x, then y: System.Numerics' roll, pitch, yaw.
        public static Quaternion Euler(float x, float y, float z) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

        public Vector3 eulerAngles
        {
            get
            {
                float x = q.X, y = q.Y, z = q.Z, w = q.W;
                float sx = Mathf.Clamp(-2 * (y * z - w * x), -1, 1);
                var e = new Vector3(MathF.Asin(sx), MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)));
                return new Vector3(Degrees(e.x), Degrees(e.y), Degrees(e.z));
            }
        }

        static float Degrees(float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;

        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = Num.Vector3.Distance(forward.N, Num.Vector3.Zero);
            return length == 0 ? identity : Euler(MathF.Asin(-forward.y / length) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(Num.Quaternion.Lerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));
        internal static Quaternion Inverse(Quaternion a) => new Quaternion(Num.Quaternion.Inverse(a.q));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(Num.Vector3.Transform(v.N, a.q));
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public const float Rad2Deg = 180 / MathF.PI;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
        public static float Abs(float v) => Math.Abs(v);

        public static float PingPong(float t, float length)
        {
            float r = t % (2 * length);
            return r <= length ? r : 2 * length - r;
        }
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();

        // Both ends can come out.
        public static float Range(float min, float max) => min + (max - min) * (rng.Next(int.MaxValue) / (float)(int.MaxValue - 1));

        // The maximum is left out.
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color black => new Color(0, 0, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
    }

    public record struct Rect(float x, float y, float width, float height);

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// There is no time scale here, so unscaled time always equals deltaTime.
        /// </summary>
        public static float unscaledDeltaTime => deltaTime;
        public static float time { get; internal set; }
        /// <summary>
        /// Unity's fixedTime advances in fixed steps, but here it is simply the frame time.
        /// </summary>
        public static float fixedTime => time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        // Drawing is the renderer's: nothing is drawn here.
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
