// Stand-in for the Unity engine: the application and the device it runs on (Application, Screen,
// Input, Handheld, the Android bridge AndroidJavaObject) and Debug writing to the console. Language,
// data folder, screen and pointer position are settings that the host can change.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        Android,
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown,
    }

    public static class Application
    {
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        private static string _persistentDataPath = Path.Combine(Path.GetTempPath(), "com.example.game");

        /// <summary>Kept, but frames run only when the host runs them.</summary>
        public static int targetFrameRate { get; set; } = -1;

        public static string identifier => "com.example.game";
        public static string productName => "Game";
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>The device language (host setting, default English).</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        /// <summary>The app's data folder (host setting, default a folder under the temp dir). A new
        /// folder means a new store: PlayerPrefs is read from it on its next use.</summary>
        public static string persistentDataPath
        {
            get => _persistentDataPath;
            set
            {
                _persistentDataPath = value;
                PlayerPrefs.Unload();
            }
        }

        /// <summary>Opens nothing; the URL is written to the console.</summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        /// <summary>Answers at once with an empty id and tracking off.</summary>
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
        {
            delegateMethod(string.Empty, false, null);
            return true;
        }
    }

    /// <summary>Screen size (1080x1920) and safe area (a host setting; default the screen) in pixels.</summary>
    public static class Screen
    {
        private static Rect? _safeArea;

        public static int width => 1080;
        public static int height => 1920;

        public static Rect safeArea
        {
            get => _safeArea ?? new Rect(0f, 0f, width, height);
            set => _safeArea = value;
        }
    }

    public static class Input
    {
        /// <summary>The pointer position in pixels (host setting).</summary>
        public static Vector3 mousePosition { get; set; }
    }

    public static class Handheld
    {
        /// <summary>The device does not shake here; the call is written to the console.</summary>
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    /// <summary>The Android bridge: answers the locale plugin's country call from EngineHost.DeviceCountry.</summary>
    public class AndroidJavaObject
    {
        private readonly string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            if (methodName == "GetCountry")
                return (ReturnType)(object)EngineHost.DeviceCountry;
            throw new InvalidOperationException("The device has no Java method " + _className + "." + methodName);
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    /// <summary>Writes to the console (standard output).</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(Text(message));
        public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);

        private static string Text(object message) => message == null ? "Null" : message.ToString();
    }
}
