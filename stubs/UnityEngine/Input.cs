// A plain stand-in for the Unity engine's API, written for this project; it is not the engine.
// Input, time and the application settings: the host sets what is held; Engine.Step reads it.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        E,
        I,
        R,
        S,
        W,
        Alpha1,
        Alpha2,
        Alpha3,
    }

    public static class Input
    {
        /// <summary>Set by the host: the keys held from the next frame on.</summary>
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>Set by the host: the left button is pressed in the next frame.</summary>
        public static bool click;

        public static Vector3 mousePosition;

        static HashSet<KeyCode> now = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();
        static bool pressed;

        internal static void Advance()
        {
            before = now;
            now = new HashSet<KeyCode>(held);
            pressed = click;
            click = false;
        }

        internal static void Reset()
        {
            held.Clear();
            now.Clear();
            before.Clear();
            click = pressed = false;
            mousePosition = Vector3.zero;
        }

        public static bool GetKey(KeyCode key) => now.Contains(key);

        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !before.Contains(key);

        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !now.Contains(key);

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name, LoadSceneMode.Single);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message ?? "Null");
        }

        /// <summary>Draws nothing.</summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }
    }
}
