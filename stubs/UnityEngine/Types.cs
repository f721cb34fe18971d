// Stand-in for the Unity engine's value types, components and services (not Unity): only the
// members the game calls. Sounds, addresses and the quit are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Bounds
    {
        public Vector3 extents;
    }

    public enum KeyCode { None, Escape }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
        public string sortingLayerName;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    /// <summary>A circle collider.</summary>
    public class Collider2D : Component
    {
        public float radius;
        public bool isTrigger;
    }

    public class AudioSource : Component
    {
        public float pitch = 1;
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
    }

    /// <summary>An orthographic camera.</summary>
    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main
        {
            get { return Engine.scene.FirstOrDefault(g => g.live && g.tag == "MainCamera")?.GetComponent<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float height = orthographicSize, width = height * Screen.width / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (2 * p.x / Screen.width - 1) * width, c.y + (2 * p.y / Screen.height - 1) * height, c.z + p.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 in this stub, where Unity reports the real display's size.
        /// </summary>
        public static int width = 480, height = 800;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool mouseDown;
        internal static KeyCode pressed;

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return key == pressed; }
    }

    public static class Application
    {
        /// <summary>
        /// Always 0 in this stub, where Unity gives the index of the level actually loaded.
        /// </summary>
        public static int loadedLevel { get { return 0; } }
        /// <summary>
        /// The index is ignored: the stub rebuilds its one scene from the last builder at the end
        /// of a Step, where Unity loads the level with that index.
        /// </summary>
        public static void LoadLevel(int index) { Engine.loadPending = true; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int seed { set { generator = new System.Random(value); } }
        public static int Range(int min, int max) { return generator.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    /// <summary>Kept in PlayerPrefs.txt beside the program, so values survive a relaunch.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> All()
        {
            if (!File.Exists(file))
                return new Dictionary<string, int>();
            return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }

        public static int GetInt(string key) { return All().TryGetValue(key, out var value) ? value : 0; }

        public static void SetInt(string key, int value)
        {
            var all = All();
            all[key] = value;
            File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
