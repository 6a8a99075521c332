// Stand-in for the rest of the Unity engine that the game calls: values (vectors, colours), the static engine
// services (Application, Screen, Time, Input, Cursor, Debug), the plain components, UnityEngine.UI.Image and
// UnityEngine.Analytics. Nothing is drawn, played or sent anywhere; the analytics event goes to the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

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
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, WindowsEditor, LinuxPlayer, Android }

    public enum SystemLanguage { Dutch, English, French, German, Italian, Portuguese, Spanish }

    public enum KeyCode { C, G, V, X, Z, F4, F5, LeftAlt, LeftControl, Mouse0 }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool runInBackground;
        public static RuntimePlatform platform = HostPlatform();
        public static string loadedLevelName { get; internal set; }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        /// <summary>The UI culture's language, English when it names none of the known ones.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage language;
                string name = CultureInfo.GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
                return Enum.TryParse(name, out language) ? language : SystemLanguage.English;
            }
        }

        internal static RuntimePlatform HostPlatform()
        {
            return RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer
                : RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { scene = name };
            EngineHost.operations.Add(op);
            return op;
        }

        public static void LoadLevelAdditive(string name)
        {
            Action build;
            if (EngineHost.Scenes.TryGetValue(name, out build)) build();
        }
    }

    public static class Screen
    {
        public static Resolution[] resolutions = new Resolution[0];
        public static Resolution currentResolution;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKey(KeyCode key) { return EngineHost.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !EngineHost.previous.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Debug
    {
#if DEBUG
        public static bool isDebugBuild = true;
#else
        public static bool isDebugBuild = false;
#endif
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Random { }

    public class Canvas : Component { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>Draws nothing, so a colour set on it goes nowhere.</summary>
    public class Material
    {
        public void SetColor(string name, Color value) { }
    }

    /// <summary>Shows no particles.</summary>
    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Animator : Component { }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
        }
    }
}
