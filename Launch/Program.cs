// The start: plays a boot scene and runs frames at the clock's pace, reading console commands between them.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Launch
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            string boot = args.Length > 0 && args[0] == "student" ? Scenes.StudentBoot : Scenes.TeacherBoot;
            Scenes.Register();
            SceneManager.LoadScene(boot);

            BlockingCollection<string> commands = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    commands.Add(line);
                commands.Add("quit");
            });
            reader.IsBackground = true;
            reader.Start();

            Stopwatch clock = Stopwatch.StartNew();
            double next = 0;
            double waitUntil = 0;
            while (!Loop.QuitRequested)
            {
                double now = clock.Elapsed.TotalSeconds;
                if (now < next)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(Math.Min(next - now, 0.01)));
                    continue;
                }
                next += Loop.FrameTime;
                Loop.Step();
                if (now < waitUntil)
                    continue;
                string command;
                while (now >= waitUntil && commands.TryTake(out command))
                {
                    double wait = Run(command.Trim());
                    if (wait < 0)
                        return 0;
                    waitUntil = clock.Elapsed.TotalSeconds + wait;
                }
            }
            return 0;
        }

        /// <summary>Runs one command; answers how long to wait before the next, or -1 to quit.</summary>
        static double Run(string line)
        {
            if (line.Length == 0)
                return 0;
            string[] words = line.Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tree":
                    Tree(rest);
                    return 0;
                case "click":
                    Act(rest, go => Pointer.Click(go));
                    return 0;
                case "type":
                {
                    string[] p = rest.Split(' ', 2);
                    Act(p[0], go => Pointer.Type(go, p.Length > 1 ? p[1] : ""));
                    return 0;
                }
                case "drag":
                {
                    string[] p = rest.Split(' ');
                    if (p.Length < 3)
                    {
                        Console.WriteLine("usage: drag PATH DX DY");
                        return 0;
                    }
                    Vector2 d = new Vector2(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture));
                    Act(p[0], go => Pointer.Drag(go, d));
                    return 0;
                }
                case "call":
                {
                    string[] p = rest.Split(' ', 3);
                    if (p.Length < 2)
                        Console.WriteLine("usage: call PATH METHOD [ARG]");
                    else
                        Act(p[0], go => Call(go, p[1], p.Length > 2 ? p[2] : null));
                    return 0;
                }
                case "scene":
                    // As the game's scene buttons do: the loading scene loads ToolKit.loadName.
                    ToolKit.loadName = rest;
                    SceneManager.LoadScene("loading");
                    return 0;
                case "wait":
                    return double.Parse(rest, CultureInfo.InvariantCulture);
                case "back":
                    HostInput.PressKey(KeyCode.Escape);
                    return 0;
                case "quit":
                    return -1;
                default:
                    Console.WriteLine("commands: tree [PATH], click PATH, type PATH TEXT, drag PATH DX DY, call PATH METHOD [ARG], scene NAME, wait SECONDS, back, quit");
                    return 0;
            }
        }

        static void Act(string path, Func<GameObject, bool> action)
        {
            GameObject go = GameObject.Find(path);
            if (go == null)
                Console.WriteLine("> no active object at " + path);
            else if (!action(go))
                Console.WriteLine("> " + path + " did not take it");
        }

        /// <summary>
        /// Calls a public method of a component on the object, as a button's persistent listener does: no
        /// argument, or one (text, number, true/false or enum name).
        /// </summary>
        static bool Call(GameObject go, string method, string arg)
        {
            foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
            {
                foreach (System.Reflection.MethodInfo m in c.GetType().GetMethods())
                {
                    System.Reflection.ParameterInfo[] ps = m.GetParameters();
                    if (m.IsStatic || m.Name != method || ps.Length != (arg == null ? 0 : 1))
                        continue;
                    object[] args = arg == null ? new object[0] : new[] { ps[0].ParameterType.IsEnum
                        ? Enum.Parse(ps[0].ParameterType, arg) : Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture) };
                    try
                    {
                        m.Invoke(c, args);
                    }
                    catch (System.Reflection.TargetInvocationException e)
                    {
                        UnityEngine.Debug.LogException(e.InnerException);
                    }
                    return true;
                }
            }
            return false;
        }

        static void Tree(string path)
        {
            StringBuilder sb = new StringBuilder();
            if (path.Length > 0)
            {
                GameObject go = GameObject.Find(path);
                if (go == null)
                    sb.Append("> no active object at ").Append(path).Append('\n');
                else
                    Print(go.transform, 0, sb);
            }
            else
            {
                foreach (GameObject root in Loop.Roots())
                    if (root.activeSelf)
                        Print(root.transform, 0, sb);
            }
            Console.Write(sb.ToString());
        }

        static void Print(Transform t, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(t.name);
            // GetComponents never adds a component, even on a placeholder.
            foreach (Text text in t.GetComponents<Text>())
                if (!string.IsNullOrEmpty(text.text))
                    sb.Append("  \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            foreach (TextMesh text in t.GetComponents<TextMesh>())
                if (!string.IsNullOrEmpty(text.text))
                    sb.Append("  \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            foreach (InputField input in t.GetComponents<InputField>())
                sb.Append("  [input: \"").Append(input.text).Append("\"]");
            foreach (Toggle toggle in t.GetComponents<Toggle>())
                sb.Append(toggle.isOn ? "  [x]" : "  [ ]");
            foreach (Button button in t.GetComponents<Button>())
                sb.Append(button.interactable ? "  [button]" : "  [button, disabled]");
            sb.Append('\n');
            foreach (Transform child in t)
                if (child.gameObject.activeSelf)
                    Print(child, depth + 1, sb);
        }
    }
}
