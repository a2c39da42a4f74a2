// Stand-in for Unity's Android bridge (AndroidJavaObject/AndroidJavaClass): the Android host answers default values, its sign-in services, camera and gallery as the Java side does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    // A Java object on the host side. There is no Java VM here: every call is logged and answered
    // with the default value (null, 0, false, ""), and an object-typed answer is another stand-in
    // object, so chained calls go on. Nothing ever answers "paid". The sign-in services answer as
    // the game's Java plug-in does (AndroidHost.SignIn).
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            AndroidHost.Log("new " + className, args);
        }

        internal AndroidJavaObject(string className, bool quiet)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            AndroidHost.Log(m_ClassName + "." + methodName, args);
            if (!AndroidHost.SignIn(methodName))
                AndroidHost.Photo(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            AndroidHost.Log(m_ClassName + "." + methodName, args);
            if (AndroidHost.SignIn(methodName) && typeof(ReturnType) == typeof(bool))
                return (ReturnType)(object)true;
            if (methodName == "initUmeng" && typeof(ReturnType) == typeof(string))
                return (ReturnType)(object)AndroidHost.Market(args);
            return AndroidHost.Answer<ReturnType>(methodName);
        }

        public FieldType Get<FieldType>(string fieldName)
        {
            AndroidHost.Log(m_ClassName + "." + fieldName, null);
            return AndroidHost.Answer<FieldType>(fieldName);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            AndroidHost.Log(m_ClassName + "." + fieldName, null);
            return AndroidHost.Answer<FieldType>(fieldName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true)
        {
            AndroidHost.Log("class " + className, null);
        }
    }
}

namespace UnityEngine.StandIn
{
    internal static class AndroidHost
    {
        internal static void Log(string what, object[] args)
        {
            string text = "[android] " + what;
            if (args != null)
                text += "(" + string.Join(", ", Array.ConvertAll(args, a => a == null ? "null" : a.ToString())) + ")";
            Debug.Log(text);
        }

        // Messages to the game's objects (UnityPlayer.UnitySendMessage), delivered on the next frame.
        static readonly List<string[]> s_Messages = new List<string[]>();

        static AndroidHost()
        {
            Loop.FrameStart += Deliver;
            Loop.Resetting += () => s_Messages.Clear();
        }

        /// <summary>
        /// The sign-in services of the game's plug-in: HMLogin signs this device's Huawei ID in and sends
        /// its id to LoginPanel (named "LoginPager"); OpenOnekeyLogin answers true (the carrier supports it)
        /// and sends the carrier's token for this device's number with the app key to SaveShareSDK.
        /// </summary>
        internal static bool SignIn(string method)
        {
            string device = SystemInfo.deviceUniqueIdentifier;
            if (method == "HMLogin")
                s_Messages.Add(new[] { "LoginPager", "onHWSignIn", "hw" + device.Substring(0, 16) });
            else if (method == "OpenOnekeyLogin")
                s_Messages.Add(new[] { "SaveShareSDK", "SendToken", "onekey" + device + " standin-appkey" });
            else
                return false;
            return true;
        }

        /// <summary>
        /// The camera and the gallery of the game's plug-in (TakePhoto, OpenGallery: activity, object, method):
        /// the camera saves a new picture where the game expects it (UNITY_GALLERY_PICTUER.png), the gallery
        /// gives the picture it holds (DCIM/photo.png); the file's path goes to the object's method.
        /// </summary>
        internal static void Photo(string method, object[] args)
        {
            bool camera = method == "TakePhoto";
            if ((!camera && method != "OpenGallery") || args == null || args.Length < 3)
                return;
            string file = Path.Combine(Application.persistentDataPath, camera ? "UNITY_GALLERY_PICTUER.png" : "DCIM/photo.png");
            if (camera || !File.Exists(file))
            {
                Texture2D picture = new Texture2D(320, 240);
                for (int y = 0; y < 240; y++)
                    for (int x = 0; x < 320; x++)
                        picture.SetPixel(x, y, new Color(x / 320f, y / 240f, camera ? 0.8f : 0.2f));
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, picture.EncodeToPNG());
            }
            s_Messages.Add(new[] { (string)args[1], (string)args[2], file });
        }

        /// <summary>initUmeng: the store this device installed the app from (the file "market" in the data folder), else the build's channel.</summary>
        internal static string Market(object[] args)
        {
            string file = Path.Combine(Application.persistentDataPath, "market");
            if (File.Exists(file))
                return File.ReadAllText(file).Trim();
            return args != null && args.Length > 1 && args[1] is string channel ? channel : "";
        }

        static void Deliver()
        {
            string[][] due = s_Messages.ToArray();
            s_Messages.Clear();
            foreach (string[] m in due)
            {
                GameObject go = GameObject.Find(m[0]);
                bool taken = false;
                if (go != null)
                {
                    foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
                    {
                        MethodInfo method = c.GetType().GetMethod(m[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null);
                        if (method != null)
                        {
                            method.Invoke(c, new object[] { m[2] });
                            taken = true;
                        }
                    }
                }
                Debug.Log("[android] UnitySendMessage(" + m[0] + ", " + m[1] + ", " + m[2] + ")" + (taken ? "" : ": no receiver"));
            }
        }

        internal static T Answer<T>(string name)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)"";
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(name, true);
            return default(T);
        }
    }
}
