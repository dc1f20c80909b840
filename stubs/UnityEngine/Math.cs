// Stand-in for Unity's math types (not Unity itself), with only what the game's scripts use. The
// game is 2D, so a Quaternion here is a turn about z.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 zero => new Vector2(0, 0);
    public float magnitude => (float)Math.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 right => new Vector3(1, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// Compares exactly, unlike Unity, whose Vector3 equality treats vectors closer than about 1e-5
    /// as equal.
    /// </summary>
    public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object o) => o is Vector3 v && this == v;
    public override int GetHashCode() => (x, y, z).GetHashCode();
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    readonly float angle; // degrees about z, counter-clockwise

    Quaternion(float angle) { this.angle = angle; }
    public static Quaternion identity => new Quaternion(0);
    public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.angle);

    // The turn that points the local up axis along upwards while looking along z.
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) =>
        new Quaternion((float)(Math.Atan2(-upwards.x, upwards.y) * 180 / Math.PI));

    // Eases the shorter way round; t is clamped to 0..1.
    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        float turn = ((b.angle - a.angle) % 360 + 540) % 360 - 180;
        return new Quaternion(a.angle + turn * Math.Clamp(t, 0f, 1f));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.angle + b.angle);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        double r = q.angle * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
        return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color white => new Color(1, 1, 1);
    public static Color black => new Color(0, 0, 0);

    // t is clamped to 0..1.
    public static Color Lerp(Color x, Color y, float t)
    {
        t = Math.Clamp(t, 0f, 1f);
        return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
    }
}

public static class Random
{
    static readonly System.Random source = new System.Random();

    // The upper bound is excluded.
    public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
}
