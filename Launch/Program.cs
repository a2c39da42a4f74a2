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
            // The first argument "student" picks the student app's boot scene and table; any other
            // argument, or none, starts the teacher app.
            Console.OutputEncoding = Encoding.UTF8;
            bool student = args.Length > 0 && args[0] == "student";
            string boot = student ? Scenes.StudentBoot : Scenes.TeacherBoot;
            // The scene table is registered before the first LoadScene so the boot scene can be
            // found by name.
            Scenes.Register(student);
            SceneManager.LoadScene(boot);

            // Console input is read on its own thread so a blocking ReadLine never stalls frames;
            // the main loop only polls the queue with TryTake.
            BlockingCollection<string> commands = new BlockingCollection<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    commands.Add(line);
                // When input ends, a final "quit" stops the main loop instead of leaving it
                // running with no way to receive commands.
                commands.Add("quit");
            });
            // A background thread does not keep the process alive once Main returns, even while it
            // is still blocked in ReadLine.
            reader.IsBackground = true;
            reader.Start();

            Stopwatch clock = Stopwatch.StartNew();
            // next is when the next frame is due; waitUntil is when commands may run again after a
            // hold or wait.
            double next = 0;
            double waitUntil = 0;
            while (!Loop.QuitRequested)
            {
                double now = clock.Elapsed.TotalSeconds;
                if (now < next)
                {
                    // Sleeping at most 10 ms keeps the loop close to the frame's due time without
                    // spinning the CPU.
                    Thread.Sleep(TimeSpan.FromSeconds(Math.Min(next - now, 0.01)));
                    continue;
                }
                // Adding FrameTime to the due time, not to now, keeps a steady cadence: if the
                // loop falls behind, frames run back to back without sleeping until next passes
                // the clock again.
                next += Loop.FrameTime;
                Loop.Step();
                // While a hold or wait is running, frames keep stepping but no command is taken.
                if (now < waitUntil)
                    continue;
                // A hold ends here, on the first frame after its wait has run out, before the next
                // command is read.
                if (s_Held != null)
                {
                    Pointer.Up(s_Held);
                    s_Held = null;
                }
                string command;
                // waitUntil is read from the clock after the command ran, so it is normally a
                // little later than now; in practice one command runs per frame, and the next sees
                // that frame's result.
                while (now >= waitUntil && commands.TryTake(out command))
                {
                    double wait = Run(command.Trim());
                    // quit returns from Main at once, without stepping another frame.
                    if (wait < 0)
                        return 0;
                    waitUntil = clock.Elapsed.TotalSeconds + wait;
                }
            }
            return 0;
        }

        /// <summary>
        /// The object pressed by the last hold; it is set only when hold finds the object, and
        /// cleared once it is released.
        /// </summary>
        static GameObject s_Held;

        /// <summary>Runs one command; answers how long to wait before the next, or -1 to quit.</summary>
        static double Run(string line)
        {
            if (line.Length == 0)
                return 0;
            // Only the first space splits, so rest keeps the remaining arguments with their
            // spaces, e.g. "type Panel/Input hello world" gives rest "Panel/Input hello world".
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
                    // Invariant culture makes "0.5" parse the same on every system locale; with no
                    // time given, a hold lasts 1 second.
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
                    // The path plus pairs of offsets gives an odd count of at least 3, e.g. "drag
                    // A 10 0 0 -5" gives p of 5 and two steps, (10,0) then (0,-5).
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
                    // A "quoted path" may hold spaces (an object the code names "New Game Object").
                    int q = rest.StartsWith("\"") ? rest.IndexOf('"', 1) : -1;
                    // For "\"New Game Object\" SetActive true", q is the closing quote and p
                    // becomes ["New Game Object", "SetActive", "true"]; without quotes, Split(' ',
                    // 3) keeps every argument after the method as one string.
                    string[] p = q > 0 ? new[] { rest.Substring(1, q - 1) }.Concat(rest.Substring(q + 1).Trim().Split(' ', 2)).ToArray() : rest.Split(' ', 3);
                    if (p.Length < 2)
                        Console.WriteLine("usage: call PATH METHOD [ARG...]");
                    else
                        Act(p[0], go => Call(go, p[1], p.Length > 2 ? p[2] : null), true);
                    return 0;
                }
                case "scene":
                    // As the game's scene buttons do: the loading scene loads ToolKit.loadName.
                    ToolKit.loadName = rest;
                    // The scene name is stored before "loading" is opened, since that scene reads
                    // it to decide what to load next.
                    SceneManager.LoadScene("loading");
                    return 0;
                case "wait":
                    // The number returned becomes the pause before the next command is taken, as
                    // with hold.
                    return double.Parse(rest, CultureInfo.InvariantCulture);
                case "back":
                    HostInput.PressKey(KeyCode.Escape);
                    return 0;
                case "quit":
                    return -1;
                default:
                    Console.WriteLine("commands: tree [PATH], click PATH, hold PATH SECONDS, type PATH TEXT, drag PATH DX DY [DX DY ...], call PATH METHOD [ARG...], scene NAME, wait SECONDS, back, quit");
                    return 0;
            }
        }

        static void Act(string path, Func<GameObject, bool> action, bool manager = false)
        {
            // A missing object and an action that reports false are told apart in the output.
            GameObject go = Find(path, manager);
            if (go == null)
                Console.WriteLine("> no active object at " + path);
            else if (!action(go))
                Console.WriteLine("> " + path + " did not take it");
        }

        /// <summary>
        /// The object at a path of names from a root, inactive ones too; a name may end in [n], the n-th
        /// child of that name (from 0, shown ones first), as a list's items share one name; only for call (manager)
        /// may the first name be one of the game's data managers.
        /// </summary>
        static GameObject Find(string path, bool manager = false)
        {
            Transform found = null;
            // Leading and trailing slashes are dropped, so "/Canvas/Panel/" and "Canvas/Panel"
            // find the same object.
            foreach (string segment in path.Trim('/').Split('/'))
            {
                string name = segment;
                int n = 0, open = segment.LastIndexOf('[');
                // "Item[2]" gives name "Item" and n 2; open > 0 keeps "[2]" alone as a plain name,
                // and if the index does not parse, n is 0 and the whole segment is the name.
                if (open > 0 && segment.EndsWith("]") && int.TryParse(segment.Substring(open + 1, segment.Length - open - 2), out n))
                    name = segment.Substring(0, open);
                // The first segment is matched against the scene roots, each later one against the
                // direct children of the object found so far.
                IEnumerable<Transform> level = found == null ? Loop.Roots().Select(g => g.transform) : found.Cast<Transform>();
                // OrderBy is stable, so active objects come first, each group in its own order,
                // before Skip picks the n-th.
                Transform first = level.Where(t => t.name == name).OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1).Skip(n).FirstOrDefault();
                // Only the first segment may fall back to a data manager, and only for call.
                found = first ?? (found == null && manager ? Manager(name) : null);
                if (found == null)
                    return null;
            }
            return found == null ? null : found.gameObject;
        }

        /// <summary>One of the game's data managers (a SingleFramework, made when first asked for), by its class name.</summary>
        static Transform Manager(string name)
        {
            // The name is looked up in the game's assembly, so it must be the type's full name; an
            // unknown name gives null and Find reports no object.
            Type type = typeof(DataManager).Assembly.GetType(name);
            for (Type t = type; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(SingleFramework<>))
                    return ((Component)t.GetProperty("Instance").GetValue(null)).transform;
            return null;
        }

        /// <summary>
        /// Calls a public method of a component on the object, or of the object itself (SetActive), as a
        /// button's persistent listener does: no argument, or one (text, number, true/false or enum name); or,
        /// as the missing pages' scripts and the callers of views no code opens do, one word per argument (a
        /// list of numbers as 1,2, data as JSON), optional ones left at their defaults, callbacks that do
        /// nothing, other objects null.
        /// </summary>
        static bool Call(GameObject go, string method, string arg)
        {
            string[] words = arg == null ? new string[0] : arg.Split(' ');
            foreach (object c in go.GetComponents<MonoBehaviour>().Append<object>(go))
            {
                foreach (System.Reflection.MethodInfo m in c.GetType().GetMethods())
                {
                    System.Reflection.ParameterInfo[] ps = m.GetParameters();
                    // A method with one parameter receives the whole argument text, spaces
                    // included, e.g. a sentence for a text setter.
                    string[] given = ps.Length == 1 && arg != null ? new[] { arg } : words;
                    // A method is skipped if it has more parameters supplied than it takes, or if
                    // a required value-type parameter would be left without a value, since null
                    // cannot stand in for it.
                    if (m.IsStatic || m.Name != method || given.Length > ps.Length
                        || ps.Skip(given.Length).Any(p => !p.IsOptional && p.ParameterType.IsValueType))
                        continue;
                    // Unsupplied parameters take their default, a delegate that does nothing built
                    // from the delegate's own parameter list, or null.
                    object[] args = ps.Select((p, i) => i < given.Length ? Value(p.ParameterType, given[i]) : p.IsOptional ? p.DefaultValue
                        : typeof(Delegate).IsAssignableFrom(p.ParameterType) ? Expression.Lambda(p.ParameterType, Expression.Empty(),
                            p.ParameterType.GetMethod("Invoke").GetParameters().Select(q => Expression.Parameter(q.ParameterType))).Compile()
                        : null).ToArray();
                    try
                    {
                        // The first matching public instance method wins, searching the
                        // MonoBehaviours in order before the GameObject itself.
                        m.Invoke(c, args);
                    }
                    catch (System.Reflection.TargetInvocationException e)
                    {
                        // An exception thrown inside the method is logged with its own stack, and
                        // the call still counts as taken.
                        UnityEngine.Debug.LogException(e.InnerException);
                    }
                    return true;
                }
            }
            return false;
        }

        static object Value(Type type, string text)
        {
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(LitJson.JsonData))
                return LitJson.JsonMapper.ToObject(text);
            if (type == typeof(List<int>))
                return text.Split(',').Select(w => int.Parse(w, CultureInfo.InvariantCulture)).ToList();
            // Everything else goes through Convert with invariant culture, e.g. "true" to bool or
            // "2.5" to float.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        static void Tree(string path)
        {
            StringBuilder sb = new StringBuilder();
            if (path.Length > 0)
            {
                // With a path, the subtree is printed even if its root is inactive; without one,
                // only active roots are.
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
            // Two spaces of indent per depth show the nesting.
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
            foreach (Image image in t.GetComponents<Image>())
                if (image.fillAmount < 1f)
                    sb.Append("  [fill ").Append(image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture)).Append(']');
            // What a user hears and sees move: a playing sound, a Spine animation.
            foreach (AudioSource audio in t.GetComponents<AudioSource>())
                if (audio.isPlaying && audio.clip != null)
                    sb.Append("  [playing ").Append(audio.clip.name).Append(']');
            foreach (Spine.Unity.SkeletonAnimation spine in t.GetComponents<Spine.Unity.SkeletonAnimation>())
                if (spine.state != null && spine.state.GetCurrent(0) != null)
                    sb.Append("  [spine ").Append(spine.state.GetCurrent(0)).Append(']');
            sb.Append('\n');
            foreach (Transform child in t)
                if (child.gameObject.activeSelf)
                    Print(child, depth + 1, sb);
        }
    }
}
