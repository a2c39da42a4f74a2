// The start: plays a boot scene and runs frames at the clock's pace, reading console commands between them.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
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
                if (s_Held != null)
                {
                    Pointer.Up(s_Held);
                    s_Held = null;
                }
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

        static GameObject s_Held;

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
                case "hold":
                {
                    // Presses and keeps the pointer down for SECONDS, then lets go.
                    string[] p = rest.Split(' ');
                    double seconds = p.Length > 1 ? double.Parse(p[1], CultureInfo.InvariantCulture) : 1;
                    Act(p[0], go => Pointer.Down(s_Held = go));
                    return seconds;
                }
                case "type":
                {
                    string[] p = rest.Split(' ', 2);
                    Act(p[0], go => Pointer.Type(go, p.Length > 1 ? p[1] : ""));
                    return 0;
                }
                case "drag":
                {
                    string[] p = rest.Split(' ');
                    if (p.Length < 3 || p.Length % 2 == 0)
                    {
                        Console.WriteLine("usage: drag PATH DX DY [DX DY ...]");
                        return 0;
                    }
                    Vector2[] d = new Vector2[p.Length / 2];
                    for (int i = 0; i < d.Length; i++)
                        d[i] = new Vector2(float.Parse(p[2 * i + 1], CultureInfo.InvariantCulture), float.Parse(p[2 * i + 2], CultureInfo.InvariantCulture));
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
                    Console.WriteLine("commands: tree [PATH], click PATH, hold PATH SECONDS, type PATH TEXT, drag PATH DX DY [DX DY ...], call PATH METHOD [ARG], scene NAME, wait SECONDS, back, quit");
                    return 0;
            }
        }

        static void Act(string path, Func<GameObject, bool> action)
        {
            GameObject go = Find(path);
            if (go == null)
                Console.WriteLine("> no active object at " + path);
            else if (!action(go))
                Console.WriteLine("> " + path + " did not take it");
        }

        /// <summary>
        /// The object at a path of names from a root, inactive ones too; a name may end in [n], the n-th
        /// child of that name (from 0, shown ones first), as a list's items share one name.
        /// </summary>
        static GameObject Find(string path)
        {
            Transform found = null;
            foreach (string segment in path.Trim('/').Split('/'))
            {
                string name = segment;
                int n = 0, open = segment.LastIndexOf('[');
                if (open > 0 && segment.EndsWith("]") && int.TryParse(segment.Substring(open + 1, segment.Length - open - 2), out n))
                    name = segment.Substring(0, open);
                IEnumerable<Transform> level = found == null ? Loop.Roots().Select(g => g.transform) : found.Cast<Transform>();
                found = level.Where(t => t.name == name).OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1).Skip(n).FirstOrDefault();
                if (found == null)
                    return null;
            }
            return found == null ? null : found.gameObject;
        }

        /// <summary>
        /// Calls a public method of a component on the object, or of the object itself (SetActive), as a
        /// button's persistent listener does: no argument, or one (text, number, true/false or enum name).
        /// For a view that nothing in the code opens, the missing caller's values: a method of more text
        /// parameters takes them split at spaces; optional parameters keep their defaults and callbacks do nothing.
        /// </summary>
        static bool Call(GameObject go, string method, string arg)
        {
            foreach (object c in go.GetComponents<MonoBehaviour>().Append<object>(go))
            {
                foreach (System.Reflection.MethodInfo m in c.GetType().GetMethods())
                {
                    System.Reflection.ParameterInfo[] ps = m.GetParameters();
                    int given = ps.Count(p => !p.IsOptional && !typeof(Delegate).IsAssignableFrom(p.ParameterType));
                    if (m.IsStatic || m.Name != method || (arg == null ? given != 0 : given == 0 && ps.Length != 1))
                        continue;
                    string[] texts = arg == null ? new string[0] : arg.Split(' ', Math.Max(given, 1));
                    if (texts.Length < given)
                        continue;
                    object[] args = ps.Select((p, i) => i < texts.Length ? (p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, texts[i])
                        : Convert.ChangeType(texts[i], p.ParameterType, CultureInfo.InvariantCulture)) : p.IsOptional ? p.DefaultValue
                        : Expression.Lambda(p.ParameterType, Expression.Empty(), p.ParameterType.GetMethod("Invoke").GetParameters()
                            .Select(q => Expression.Parameter(q.ParameterType))).Compile()).ToArray();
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
                GameObject go = Find(path);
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
            foreach (InputField input in t.GetComponents<InputField>())
                sb.Append("  [input: \"").Append(input.text).Append("\"]");
            foreach (Toggle toggle in t.GetComponents<Toggle>())
                sb.Append(toggle.isOn ? "  [x]" : "  [ ]");
            foreach (Button button in t.GetComponents<Button>())
                sb.Append(button.interactable ? "  [button]" : "  [button, disabled]");
            foreach (Image image in t.GetComponents<Image>())
                if (image.fillAmount < 1f)
                    sb.Append("  [fill ").Append(image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture)).Append(']');
            foreach (AudioSource audio in t.GetComponents<AudioSource>())
                if (audio.isPlaying && audio.clip != null)
                    sb.Append("  [sound \"").Append(audio.clip.name).Append("\"]");
            sb.Append('\n');
            foreach (Transform child in t)
                if (child.gameObject.activeSelf)
                    Print(child, depth + 1, sb);
        }
    }
}
