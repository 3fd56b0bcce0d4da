// Plain stand-in for Unity's time, input, physics, sound, animation and log (UnityEngine). No physics is simulated and
// nothing is drawn or heard: the host delivers collisions and triggers, and the components keep their values.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Experimental.PlayerLoop;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode { None, Space, Escape, LeftShift, W, LeftArrow, RightArrow, UpArrow, DownArrow, Mouse0 }

    public static class Input
    {
        // What the host holds down on the keyboard and mouse for the next frames.
        public static HashSet<KeyCode> held = new();
        static HashSet<KeyCode> now = new(), before = new();

        internal static void Next()
        {
            before = now;
            now = new(held);
        }

        public static bool GetKey(KeyCode key) => now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && before.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        /// <summary>
        /// Returns the raw value −1, 0 or 1 at once, unlike Unity, which smooths keyboard axes
        /// toward the target.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
            ? (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0)
            : (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Loop.running = false;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider2D : Component { }

    public class Collision2D { }

    public class Rigidbody : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public void AddForce(Vector2 force) => velocity += force * 0.02f;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Ignores angle and tests only each collider's object position against the box, unlike
        /// Unity, which overlaps the collider shapes.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle) => Object.FindObjectsOfType<Collider2D>()
            .Where(c => Math.Abs(c.transform.position.x - point.x) <= size.x / 2 && Math.Abs(c.transform.position.y - point.y) <= size.y / 2)
            .ToArray();
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
        public Color color;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> values = new();
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetTrigger(string name) => values[name] = true;
        public bool GetBool(string name) => values.GetValueOrDefault(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }
}
