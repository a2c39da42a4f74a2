// Stand-in for Unity's Debug, Application, Screen, SystemInfo and Input: the host as the game reads it.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        static void Write(LogType type, string text)
        {
            if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
                Console.Error.WriteLine(text);
            else
                Console.WriteLine(text);
            Application.RaiseLog(text, type);
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public static void Log(object message)
        {
            Write(LogType.Log, Text(message));
        }

        public static void Log(object message, Object context)
        {
            // context is ignored here; in Unity it links the console entry to that object.
            Write(LogType.Log, Text(message));
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            // The prefix also goes into the text passed to logMessageReceived, where Unity's
            // condition string carries no such prefix.
            Write(LogType.Warning, "[warning] " + Text(message));
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, "[error] " + Text(message));
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, "[exception] " + exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }

        /// <summary>
        /// Empty body, so nothing is drawn, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f)
        {
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string text, LogType type)
        {
            LogCallback h = logMessageReceived;
            if (h != null)
                h(text, "", type);
        }

        /// <summary>$GAME_DATA_DIR when set, else a folder under the working directory.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Directory.GetCurrentDirectory(), "GameData");
                Directory.CreateDirectory(dir);
                return dir.Replace('\\', '/');
            }
        }

        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\').Replace('\\', '/'); }
        }

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        public static RuntimePlatform platform
        {
            // Fixed to Android whatever the host is; Unity reports the platform the player
            // actually runs on.
            get { return RuntimePlatform.Android; }
        }

        /// <summary>True on the iOS and Android players, so true for the stand-in's platform.</summary>
        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        public static NetworkReachability internetReachability
        {
            // Always reports a local-network connection, unlike Unity, which reports the device's
            // current network state.
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static string identifier
        {
            get { return "com.example.mathgame"; }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static void OpenURL(string url)
        {
            // Only logs the URL; Unity hands it to the system to open.
            Debug.Log("[Application.OpenURL] " + url);
        }

        public static void Quit()
        {
            Lifecycle.BroadcastAll("OnApplicationQuit", new object[0]);
            Loop.QuitRequested = true;
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3
    }

    public enum DeviceOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        FaceUp,
        FaceDown
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }

        public override string ToString()
        {
            return width + " x " + height + " @ " + refreshRate + "Hz";
        }
    }

    public static class Screen
    {
        // A phone held as the game asks: the long side follows the orientation.
        static int s_Long = 1920, s_Short = 1080;
        static ScreenOrientation s_Orientation = ScreenOrientation.Portrait;

        static bool Landscape
        {
            get { return s_Orientation == ScreenOrientation.LandscapeLeft || s_Orientation == ScreenOrientation.LandscapeRight; }
        }

        public static int width
        {
            get { return Landscape ? s_Long : s_Short; }
        }

        public static int height
        {
            get { return Landscape ? s_Short : s_Long; }
        }

        public static float dpi
        {
            get { return 320f; }
        }

        public static ScreenOrientation orientation
        {
            get { return s_Orientation; }
            set
            {
                // AutoRotation is ignored and the previous orientation kept; in Unity it switches
                // on auto-rotation.
                if (value != ScreenOrientation.AutoRotation)
                    s_Orientation = value;
            }
        }

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height, refreshRate = 60 }; }
        }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static bool autorotateToPortrait { get; set; }

        public static bool autorotateToPortraitUpsideDown { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Long = Math.Max(width, height);
            s_Short = Math.Min(width, height);
        }
    }

    public static class SystemInfo
    {
        /// <summary>One stand-in device per data folder: an id made once and kept there.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "device-id");
                if (!File.Exists(file))
                    File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(file).Trim();
            }
        }

    }

    public static class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return HostInput.s_Mouse; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return HostInput.s_Down.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            // Only the left button (0) is tracked, here and in the Down and Up reads below; Unity
            // also reports buttons 1 and 2.
            return button == 0 && HostInput.s_MouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && HostInput.s_MouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && HostInput.s_MouseUp;
        }

        public static float GetAxis(string axisName)
        {
            // Always 0 here for any name; Unity returns the axis value and throws for an axis that
            // is not set up in the Input Manager.
            return 0f;
        }

        public static int touchCount
        {
            get { return HostInput.s_Touches.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])HostInput.s_Touches.Clone(); }
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= HostInput.s_Touches.Length)
                throw new ArgumentException("Index out of bounds.");
            return HostInput.s_Touches[index];
        }

        public static DeviceOrientation deviceOrientation
        {
            // Derived from the screen shape here; Unity reads the device's physical orientation,
            // which can also be face up, face down or unknown.
            get { return Screen.width > Screen.height ? DeviceOrientation.LandscapeLeft : DeviceOrientation.Portrait; }
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>Input as the host gives it: the start and the tests press keys and move the mouse here.</summary>
    public static class HostInput
    {
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        internal static Vector3 s_Mouse;
        internal static bool s_MouseHeld, s_MouseDown, s_MouseUp;
        static bool s_PendingDown, s_PendingUp;
        internal static Touch[] s_Touches = new Touch[0];
        static Vector2 s_TapAt;
        static int s_TapFrames;

        static HostInput()
        {
            Loop.FrameStart += () =>
            {
                s_Down.Clear();
                s_Down.UnionWith(s_Pending);
                s_Pending.Clear();
                s_MouseDown = s_PendingDown;
                s_MouseUp = s_PendingUp;
                s_PendingDown = s_PendingUp = false;
                // A tap: the finger touches in one frame and lifts in the next; the mouse follows it.
                s_Touches = s_TapFrames == 0 ? new Touch[0] : new[] { new Touch
                {
                    position = s_TapAt,
                    phase = s_TapFrames == 2 ? TouchPhase.Began : TouchPhase.Ended,
                    tapCount = 1,
                } };
                if (s_TapFrames > 0)
                {
                    s_Mouse = s_TapAt;
                    s_TapFrames--;
                }
            };
            Loop.Resetting += () =>
            {
                s_Down.Clear();
                s_Pending.Clear();
                s_MouseHeld = s_MouseDown = s_MouseUp = s_PendingDown = s_PendingUp = false;
                s_Touches = new Touch[0];
                s_TapFrames = 0;
            };
        }

        /// <summary>The key reads as pressed (GetKeyDown) during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            s_Pending.Add(key);
        }

        /// <summary>A finger taps the screen point: it touches in the next frame and lifts in the one after.</summary>
        public static void Tap(Vector2 position)
        {
            s_TapAt = position;
            s_TapFrames = 2;
        }

        /// <summary>Moves the mouse; a press or release shows in the next frame.</summary>
        public static void Mouse(Vector3 position, bool held)
        {
            s_Mouse = position;
            if (held && !s_MouseHeld)
                s_PendingDown = true;
            if (!held && s_MouseHeld)
                s_PendingUp = true;
            s_MouseHeld = held;
        }
    }
}
