// Stand-in for the Unity engine: the value types and Random that the game's scripts use.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 zero { get { return new Vector3(); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    /// <summary>
    /// An index other than 0 or 1 returns z here instead of throwing, unlike Unity.
    /// </summary>
    public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    // Degrees, turned about z, then x, then y, as in Unity.
    public static Quaternion Euler(float x, float y, float z)
    {
        return About(new Vector3(0, 1, 0), y) * About(new Vector3(1, 0, 0), x) * About(new Vector3(0, 0, 1), z);
    }

    static Quaternion About(Vector3 axis, float degrees)
    {
        float half = degrees * (float)Math.PI / 360, sin = (float)Math.Sin(half);
        return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
    }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
        return new Vector3(turned.x, turned.y, turned.z);
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

    public static Color green { get { return new Color(0, 1, 0, 1); } }
    public static Color red { get { return new Color(1, 0, 0, 1); } }
}

public struct Rect
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public static class Random
{
    static System.Random generator = new System.Random();

    public static int seed { set { generator = new System.Random(value); } }

    // max is excluded; min may be above max.
    public static int Range(int min, int max) { return min + (int)(generator.NextDouble() * (max - min)); }
    /// <summary>
    /// Unity's float Range can return max. Here NextDouble stays below 1, so max is never returned
    /// when min and max differ.
    /// </summary>
    public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
}
