// Plain stand-in for Unity's vectors, rotations, colours and random draws (UnityEngine); System.Numerics does the quaternion work.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new(0, 0);
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        Numerics.Quaternion q;
        Quaternion(Numerics.Quaternion q) => this.q = q;
        public static Quaternion identity => new(Numerics.Quaternion.Identity);

        // Unity turns about z, then x, then y: roll, pitch, yaw.
        public static Quaternion Euler(float x, float y, float z) =>
            new(Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new(Numerics.Quaternion.CreateFromAxisAngle(new(axis.x, axis.y, axis.z), angle * Mathf.Deg2Rad));
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(Numerics.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var v = Numerics.Vector3.Transform(new(point.x, point.y, point.z), rotation.q);
            return new(v.X, v.Y, v.Z);
        }

        // Only the turn about z, in 0..360: the game is 2D.
        public Vector3 eulerAngles => new(0, 0, (MathF.Atan2(q.Z, q.W) * 2 * Mathf.Rad2Deg + 360) % 360);
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI, Deg2Rad = MathF.PI / 180f;
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Random
    {
        static System.Random draws = new();
        /// <summary>
        /// A seed starts a System.Random sequence. Equal seeds repeat a run here, but the numbers
        /// are not the ones Unity's own generator would draw for that seed.
        /// </summary>
        public static void InitState(int seed) => draws = new(seed);
        public static int Range(int minInclusive, int maxExclusive) => draws.Next(minInclusive, maxExclusive);
    }
}
