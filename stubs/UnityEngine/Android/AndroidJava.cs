// Stand-in for Unity's Android bridge (AndroidJavaObject/AndroidJavaClass): the Android host answers default values.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    // A Java object on the host side. There is no Java VM here: every call is logged and answered
    // with the default value (null, 0, false, ""), and an object-typed answer is another stand-in
    // object, so chained calls go on. Nothing ever answers "paid".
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
            AndroidHost.Photo(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            AndroidHost.Log(m_ClassName + "." + methodName, args);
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

        // The camera and the gallery (TakePhoto/OpenGallery(activity, object, method)): the device gives a picture,
        // whose file path the host sends to that object's method on the next frame, as UnitySendMessage does.
        internal static void Photo(string method, object[] args)
        {
            if ((method != "TakePhoto" && method != "OpenGallery") || args == null || args.Length < 3)
                return;
            Texture2D picture = new Texture2D(64, 48);
            for (int y = 0; y < picture.height; y++)
                for (int x = 0; x < picture.width; x++)
                    picture.SetPixel(x, y, new Color(x / 64f, y / 48f, method == "TakePhoto" ? 1f : 0.5f));
            Directory.CreateDirectory(Application.persistentDataPath);
            string path = Path.Combine(Application.persistentDataPath, method + "_" + DateTime.Now.Ticks + ".png");
            File.WriteAllBytes(path, picture.EncodeToPNG());
            Action send = null;
            send = () =>
            {
                Loop.FrameStart -= send;
                GameObject target = GameObject.Find(args[1] as string ?? "");
                if (target != null)
                    foreach (Component c in target.GetComponents<Component>())
                        Messages.Send(c, args[2] as string ?? "", new object[] { path });
            };
            Loop.FrameStart += send;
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
