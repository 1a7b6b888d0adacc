// Stand-in for the Unity engine: only the members that src/ and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class Header : Attribute
{
    public Header(string name) { }
}

public class Object
{
    public static implicit operator bool(Object o) => o != null;
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class GameObject : Object
{
    public static List<GameObject> all = new();
    public List<Component> components = new();
    public string tag;
    public Transform transform;

    /// <summary>
    /// The string here sets the tag, while Unity's constructor argument is the object's name and a
    /// new object starts untagged.
    /// </summary>
    public GameObject(string tag = "")
    {
        this.tag = tag;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// A tag that no object has gives null in this stub. Unity throws for a tag that is not
    /// defined.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => all.Find(o => o.tag == tag);
    public static GameObject[] FindGameObjectsWithTag(string tag) => all.FindAll(o => o.tag == tag).ToArray();
}

public class Transform : Component
{
    public Vector3 position;
    public void Translate(Vector3 translation) => position += translation;
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * Mathf.Clamp(t, 0, 1);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2
{
    public float x, y;
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color operator *(Color c, float f) => new(c.r * f, c.g * f, c.b * f, c.a * f);
    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";

    public static void RGBToHSV(Color c, out float h, out float s, out float v)
    {
        v = Math.Max(c.r, Math.Max(c.g, c.b));
        float d = v - Math.Min(c.r, Math.Min(c.g, c.b));
        s = v > 0 ? d / v : 0;
        h = d == 0 ? 0 : v == c.r ? (c.g - c.b) / d : v == c.g ? 2 + (c.b - c.r) / d : 4 + (c.r - c.g) / d;
        h = (h / 6 + 1) % 1;
    }

    public static Color HSVToRGB(float h, float s, float v)
    {
        float F(float n) { float k = (n + h * 6) % 6; return v - v * s * Math.Max(0, Math.Min(k, Math.Min(4 - k, 1))); }
        return new(F(5), F(3), F(1));
    }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs
{
    public const string path = "prefs.txt";
    static Dictionary<string, int> Read() => File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
    public static int GetInt(string key) => Read().GetValueOrDefault(key);
    public static bool HasKey(string key) => Read().ContainsKey(key);

    public static void SetInt(string key, int value)
    {
        var prefs = Read();
        prefs[key] = value;
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    /// <summary>
    /// Here the version comes from the assembly version, unlike Unity, which returns the version
    /// set in the player settings.
    /// </summary>
    public static string version => typeof(Application).Assembly.GetName().Version.ToString(3);
}

public class Camera : Component
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    public Color backgroundColor;
    public float orthographicSize;
    public int pixelWidth, pixelHeight;

    public Vector3 ScreenToWorldPoint(Vector3 p)
    {
        float unit = 2 * orthographicSize / pixelHeight;
        var c = transform.position;
        return new(c.x + (p.x - pixelWidth / 2f) * unit, c.y + (p.y - pixelHeight / 2f) * unit, c.z + p.z);
    }
}

public struct Touch
{
    public Vector2 position;
}

public static class Input
{
    public static Touch[] touches = { };
    public static bool mouseButton;
    public static Vector3 mousePosition;
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
    /// <summary>
    /// The button argument is ignored, so any button reports the single pressed flag. Unity checks
    /// the given button.
    /// </summary>
    public static bool GetMouseButton(int button) => mouseButton;
}

public static class Time
{
    public static float deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class ParticleSystem : Component
{
    Color startColor;
    public MainModule main => new() { system = this };

    public struct MainModule
    {
        internal ParticleSystem system;
        public Color startColor { get => system.startColor; set => system.startColor = value; }
    }
}
