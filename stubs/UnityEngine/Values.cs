// Stand-in for the Unity engine: values, time, input, settings, audio, renderers and text meshes, held plainly.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public static Vector2 zero = new Vector2(0, 0);
    public static Vector2 right = new Vector2(1, 0);

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 operator +(Vector2 a, Vector2 b)
    {
        return new Vector2(a.x + b.x, a.y + b.y);
    }

    public static Vector2 operator -(Vector2 a, Vector2 b)
    {
        return new Vector2(a.x - b.x, a.y - b.y);
    }

    public static Vector2 operator *(Vector2 a, float d)
    {
        return new Vector2(a.x * d, a.y * d);
    }
}

public struct Quaternion
{
    public float x, y, z;

    public static Quaternion Euler(float x, float y, float z)
    {
        return new Quaternion { x = x, y = y, z = z };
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

public struct Color32
{
    public byte r, g, b, a;

    public Color32(byte r, byte g, byte b, byte a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static implicit operator Color(Color32 c)
    {
        return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }
}

public class HideInInspector : Attribute
{
}

public static class Random
{
    private static System.Random random = new System.Random();

    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }

    public static float Range(float min, float max)
    {
        return min + (float)random.NextDouble() * (max - min);
    }
}

public static class Time
{
    public static float timeScale = 1, time;
}

public enum KeyCode
{
    Escape
}

public static class Input
{
    public static HashSet<KeyCode> held = new HashSet<KeyCode>();

    public static bool GetKey(KeyCode key)
    {
        return held.Contains(key);
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Application
{
    public static int targetFrameRate = 30;
    public static bool hasQuit;

    public static void LoadLevel(int index)
    {
        LoadLevelAsync(index);
    }

    public static AsyncOperation LoadLevelAsync(int index)
    {
        AsyncOperation operation = new AsyncOperation { scene = index };
        Engine.loads.Add(operation);
        return operation;
    }

    public static void OpenURL(string url)
    {
        Console.WriteLine("OpenURL " + url);
    }

    public static void Quit()
    {
        PlayerPrefs.Save();
        hasQuit = true;
        Console.WriteLine("Quit");
    }
}

public static class PlayerPrefs
{
    private static string file;
    private static Dictionary<string, string> values;

    public static string path
    {
        get { return file; }
        set
        {
            file = value;
            values = new Dictionary<string, string>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                    values[line.Split('\t')[0]] = line.Split('\t')[1];
        }
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return values.ContainsKey(key) ? int.Parse(values[key]) : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        values[key] = value.ToString();
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return values.ContainsKey(key) ? values[key] : defaultValue;
    }

    public static void SetString(string key, string value)
    {
        values[key] = value;
    }

    public static void Save()
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> pair in values)
            lines.Add(pair.Key + "\t" + pair.Value);
        File.WriteAllLines(file, lines);
    }
}

public class AudioClip
{
    public float length = 1;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    private float until;

    public bool isPlaying
    {
        get { return Time.time < until; }
    }

    public void Play()
    {
        PlayOneShot(clip);
    }

    public void PlayOneShot(AudioClip clip)
    {
        until = Time.time + clip.length;
    }
}

public static class AudioListener
{
    public static float volume = 1;
}

public class Renderer : Component
{
    public string sortingLayerName;
    public int sortingOrder;
}

public class SpriteRenderer : Renderer
{
    public Color color = new Color(1, 1, 1, 1);
}

public class TextMesh : Component
{
    public string text;
}

public class Camera : Behaviour
{
}
