// Stand-in for Unity's engine: vectors, rotations, random numbers, time, input, the log and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 up = new(0, 1, 0), right = new(1, 0, 0), forward = new(0, 0, 1);

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(target, current);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }

    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Vector2
{
    public float x, y;
    public static readonly Vector2 right = new(1, 0);

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
}

public struct Quaternion
{
    public float x, y, z, w;
    public static readonly Quaternion identity = new(0, 0, 0, 1);

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    // Turns forward (z) to the direction about y only: the scripts look at points level with the object.
    internal static Quaternion LookRotation(Vector3 forward)
    {
        double yaw = Math.Atan2(forward.x, forward.z) / 2;
        return new(0, (float)Math.Sin(yaw), 0, (float)Math.Cos(yaw));
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 u = new(q.x, q.y, q.z), t = Cross(u, v) * 2;
        return v + t * q.w + Cross(u, t);
    }

    static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public static class Random
{
    static readonly System.Random source = new();

    /// <summary>
    /// The result can equal min but never max, unlike Unity's float Range, which can also return
    /// max.
    /// </summary>
    public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);

    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 point;
            do
            {
                point = new(Range(-1, 1), Range(-1, 1), Range(-1, 1));
            }
            while (point.magnitude > 1);
            return point;
        }
    }
}

public static class Time
{
    public static float timeScale = 1f;
    public static float deltaTime { get; internal set; }
    internal static float time;
}

public enum KeyCode { Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

public static class Input
{
    static HashSet<KeyCode> next = new(), down = new();

    // The host's part: the key is down in the next frame.
    public static void Press(KeyCode key) => next.Add(key);

    internal static void NextFrame()
    {
        down = next;
        next = new();
    }

    public static bool GetKey(KeyCode key) => down.Contains(key);
    /// <summary>
    /// Same as GetKey: a press lasts one frame here, so holding is not modelled, while in Unity
    /// GetKeyDown is true only in the frame the key went down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetKeyDown(string name) => down.Contains(Enum.Parse<KeyCode>(name, true));
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// Kept in playerprefs.txt in the working folder, a key=value line each, so that they last from run to run.
public static class PlayerPrefs
{
    const string file = "playerprefs.txt";

    static Dictionary<string, int> Load() => File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key) => Load().GetValueOrDefault(key);

    public static void SetInt(string key, int value)
    {
        Dictionary<string, int> prefs = Load();
        prefs[key] = value;
        File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
    }
}
