// Stand-in for the engine's runtime services on a plain device: Time, Input, Application (the
// device's folders, URLs, quitting, log messages), Debug, Resources (prefabs the host registers,
// blank placeholder art and sounds), WWW on local files, SystemInfo and Camera.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 1f / 60f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32 }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>The host presses a key; it reads as down until the end of the next frame.</summary>
        public static void PressKey(KeyCode key) => down.Add(key);
        internal static void EndFrame() => down.Clear();
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        static readonly string baseDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        /// <summary>The folder that stands for the installed APK; the device's assets lie in its assets/.</summary>
        public static string dataPath => Path.Combine(baseDirectory, "base.apk");
        public static string streamingAssetsPath => dataPath + "/assets";
        /// <summary>The app's writable folder; the host points it at the player's folder.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(baseDirectory, "persistent");

        public static bool runInBackground { get; set; }
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static string version => "1.0.10";
        public static string unityVersion => "2018.4.0f1";
        public static string identifier => "YOUR_APP_PACKAGE_ID";

        /// <summary>Every URL the game asked the device to open, in order.</summary>
        public static readonly List<string> openedUrls = new List<string>();
        public static void OpenURL(string url) => openedUrls.Add(url);

        /// <summary>Set when the game asks to close; the host then ends the run.</summary>
        public static bool quitRequested { get; private set; }
        public static void Quit() => quitRequested = true;

        internal static void RaiseQuitting() => quitting?.Invoke();
        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogException(Exception e) => Write(e?.GetType().Name + ": " + e?.Message, LogType.Exception, e?.StackTrace ?? "");

        static void Write(object message, LogType type, string stackTrace = "")
        {
            string text = message?.ToString() ?? "Null";
            Console.Error.WriteLine("[" + type + "] " + text);
            Application.RaiseLog(text, stackTrace, type);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host registers a prefab (or any asset) under its Resources path. A prefab
        /// is an asset: it stays out of the scene and none of its scripts wake.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                PlayerLoop.roots.Remove(go);
                go.isAsset = true;
            }
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            if (assets.TryGetValue(path, out Object found)) return found as T;
            string shortName = path.Substring(path.LastIndexOf('/') + 1);
            // Art and sounds are blank placeholders named after their path.
            Object placeholder = null;
            if (typeof(T) == typeof(Sprite)) placeholder = new Sprite { name = shortName };
            else if (typeof(T) == typeof(AudioClip)) placeholder = new AudioClip { name = shortName };
            if (placeholder != null) assets[path] = placeholder;
            return placeholder as T;
        }
    }

    /// <summary>Reads local files, including a file inside the APK as jar:file://APK!/assets/NAME.</summary>
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            this.url = url;
            string path = url;
            if (path.StartsWith("jar:")) path = path.Substring(4);
            if (path.StartsWith("file://")) path = path.Substring(7);
            path = path.Replace("!/", "/");
            try
            {
                bytes = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                error = e.Message;
                bytes = new byte[0];
            }
        }
        public string url { get; }
        public bool isDone => true;
        public byte[] bytes { get; }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public string error { get; }
        public void Dispose() { }
    }

    public static class SystemInfo
    {
        public static string deviceName => Environment.MachineName;
        public static string deviceModel => "Stand-in device";
        public static string operatingSystem => "Android OS 9 / API-28";
        public static int systemMemorySize => 4096;
        public static int graphicsMemorySize => 1024;
    }

    /// <summary>The canvas is laid out in screen pixels, so world and screen points coincide.</summary>
    public sealed class Camera : Behaviour
    {
        static Camera mainCamera;
        public static Camera main => mainCamera ?? (mainCamera = new GameObject("Main Camera", false).AddComponent<Camera>());
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public class Sprite : Object
    {
        public Rect rect => new Rect(0, 0, 100, 100);
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public struct CharacterInfo
    {
        public int advance;
    }

    /// <summary>A font whose every character is half as wide as the font size.</summary>
    public class Font : Object
    {
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font { name = fontname };
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size)
        {
            info = new CharacterInfo { advance = Math.Max(1, size / 2) };
            return true;
        }
    }
}
