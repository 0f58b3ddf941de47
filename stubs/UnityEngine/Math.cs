// Stand-in for the Unity engine's vector, rotation and angle maths, handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 up = new Vector3(0, 1, 0);

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    internal N.Vector3 Numeric => new N.Vector3(x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
    N.Quaternion q;

    Quaternion(N.Quaternion q)
    {
        this.q = q;
    }

    public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.Numeric, angle * Mathf.Deg2Rad));

    // Z, then X, then Y, as the engine orders its Euler angles.
    public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));
    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
    public static Vector3 operator *(Quaternion a, Vector3 v)
    {
        N.Vector3 r = N.Vector3.Transform(v.Numeric, a.q);
        return new Vector3(r.X, r.Y, r.Z);
    }

    public Vector3 eulerAngles
    {
        get
        {
            float x = MathF.Asin(Math.Clamp(-2 * (q.Y * q.Z - q.W * q.X), -1, 1));
            float y = Mathf.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
            float z = Mathf.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
            return new Vector3(Degrees(x), Degrees(y), Degrees(z));
        }
    }

    static float Degrees(float radians) => Mathf.Repeat(radians * Mathf.Rad2Deg, 360);
}

public static class Mathf
{
    public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static float Clamp01(float t) => Math.Clamp(t, 0, 1);
    public static float Repeat(float t, float length) => (t % length + length) % length;

    // The short way round: from 350 to 10 sweeps 20 degrees.
    public static float LerpAngle(float a, float b, float t)
    {
        float delta = Repeat(b - a, 360);
        return a + (delta > 180 ? delta - 360 : delta) * Clamp01(t);
    }
}
