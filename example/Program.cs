// The start: it does the host's part of the game (scene objects, frames, input) and reads the
// commands of README.md from standard input, one a line.
//   dotnet run --project example [-- DATA_FOLDER]
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Main keeps a fixed order: the data folder is set and created, scene_builder.register() runs,
    /// scene 0 is loaded and one Engine.Frames(1) step runs, all before the first command is read,
    /// so the scene name printed and the objects that commands look up are those after that step.
    /// </summary>
    public static void Main(string[] args)
    {
        // UTF-8 output lets the non-ASCII object names and Text contents that "show" and "get"
        // print reach the console intact.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        // The folder comes from the first argument or defaults to "data"; GetFullPath resolves a
        // relative folder against the working directory, so the printed path is always absolute.
        Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
        Directory.CreateDirectory(Application.persistentDataPath);
        scene_builder.register();
        SceneManager.LoadScene(0);
        Engine.Frames(1);
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", data in " + Application.persistentDataPath);
        string line;
        // Engine.QuitRequested is checked before ReadLine, so a command that asks to quit ends the
        // loop at once instead of waiting for one more input line; end of input also ends it.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Trimming comes first, so indented "#" lines count as comments too; blank and comment
            // lines print nothing.
            if (line == "" || line.StartsWith("#")) continue;
            // A failing command prints one "error:" line and the loop goes on; the inner message
            // is taken because reflection's Invoke wraps what the called method throws in a
            // TargetInvocationException.
            try { Console.WriteLine(command(line)); }
            catch (Exception ex) { Console.WriteLine("error: " + (ex.InnerException ?? ex).Message); }
        }
        // ApplicationQuit runs on both exits, end of input and a quit request, but "quit" is
        // printed only for the latter.
        Engine.ApplicationQuit();
        if (Engine.QuitRequested) Console.WriteLine("quit");
    }

    /// <summary>Runs one command and returns the line it prints.</summary>
    public static string command(string line)
    {
        // Empty entries are dropped so runs of spaces do not shift word positions; a command
        // missing a word throws IndexOutOfRangeException, which Main prints as an error.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "frames":
                Engine.Frames(int.Parse(w[1]));
                return "ok, scene " + SceneManager.GetActiveScene().name;
            case "call":
                {
                    Component c = component(w[1], w[2]);
                    // The method is picked by name and by parameter count alone: no extra words
                    // means a parameterless method, any extra words mean a one-parameter one; with
                    // no match First throws and the command fails.
                    MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                                    .First(x => x.Name == w[3] && x.GetParameters().Length == (w.Length > 4 ? 1 : 0));
                    // Every word from the fifth on is rejoined with single spaces into one
                    // argument, so "call A B m hello  world" passes "hello world", then converted
                    // to the parameter's type by value().
                    object[] a = w.Length > 4 ? new[] { value(m.GetParameters()[0].ParameterType, string.Join(" ", w.Skip(4))) } : null;
                    m.Invoke(c, a);
                    return "called " + w[3];
                }
            case "press":
            case "release":
                {
                    GameObject g = find(w[1]);
                    // One event at the object's world position goes to every component on it;
                    // "release" sends OnPointerUp and then OnPointerClick to each component in
                    // turn, so a click is delivered even without an earlier "press".
                    PointerEventData e = new PointerEventData { position = g.transform.position };
                    foreach (Component c in g.GetComponents<Component>())
                    {
                        if (w[0] == "press" && c is IPointerDownHandler d) d.OnPointerDown(e);
                        if (w[0] == "release" && c is IPointerUpHandler u) u.OnPointerUp(e);
                        if (w[0] == "release" && c is IPointerClickHandler k) k.OnPointerClick(e);
                    }
                    return (w[0] == "press" ? "pressed " : "released ") + w[1];
                }
            case "stick":
                {
                    // The joystick is looked up as "<name>_handle"; X and Y are fractions of the
                    // background's half size, so with a 200x100 background, "stick s 1 -0.5" drags
                    // to the background centre plus (100, -25).
                    Joystick j = find(w[1] + "_handle").GetComponent<Joystick>();
                    float x = float.Parse(w[2]), y = float.Parse(w[3]);
                    Vector2 at = j.transform.position;
                    // "0 0" only lets go: it sends OnPointerUp without a press or drag, and the
                    // reply does not read Direction.
                    if (x == 0 && y == 0) { j.OnPointerUp(new PointerEventData { position = at }); return "stick " + w[1] + " let go"; }
                    j.OnPointerDown(new PointerEventData { position = at });
                    // The background must be the handle's first child, which is how both joysticks
                    // in these scenes are built.
                    RectTransform back = (RectTransform)j.transform.GetChild(0);
                    j.OnDrag(new PointerEventData { position = (Vector2)back.position + new Vector2(x * back.sizeDelta.x / 2, y * back.sizeDelta.y / 2) });
                    return "stick " + w[1] + " " + j.Direction;
                }
            case "axis":
                // The values stay in Input.axes until the next "axis" command sets them again.
                Input.axes["Horizontal"] = float.Parse(w[1]);
                Input.axes["Vertical"] = float.Parse(w[2]);
                return "axes " + w[1] + " " + w[2];
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(w[2]), float.Parse(w[3]), 0);
                // Only the word "down" holds button 0; any other word releases it, and the
                // position is set either way.
                Input.SetMouseButton(0, w[1] == "down");
                return "mouse " + w[1];
            case "key":
                // Enum.Parse is case-sensitive here, so a key name that does not match a KeyCode
                // member exactly fails as an error.
                Input.PressKey(Enum.Parse<KeyCode>(w[1]));
                return "key " + w[1];
            case "type":
                // The text is set straight on the InputField, with the words after the object name
                // rejoined by single spaces.
                find(w[1]).GetComponent<InputField>().text = string.Join(" ", w.Skip(2));
                return "typed into " + w[1];
            case "platform":
                // Any word other than "android" selects WindowsPlayer.
                Application.platform = w[1] == "android" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
                return "platform " + Application.platform;
            case "show":
                // Lists each non-empty Text on objects active in the hierarchy as "path: text",
                // with line breaks turned into " / " so each Text stays on one output line, in the
                // order Engine.Objects() returns them.
                return "scene " + SceneManager.GetActiveScene().name + "\n" + string.Join("\n",
                    Engine.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Text>())
                          .Where(t => !string.IsNullOrEmpty(t.text)).Select(t => "  " + path(t.transform) + ": " + t.text.Replace("\n", " / ")));
            case "get":
                {
                    object o = component(w[1], w[2]);
                    // Each dotted segment steps one level from the component: an integer segment
                    // indexes an IList, any other reads a field or property, so "a.b.0" gives
                    // element 0 of member b of member a.
                    foreach (string member in w[3].Split('.')) o = member_value(o, member);
                    return w[3] + " = " + show(o);
                }
            default:
                // An unknown command returns a message rather than throwing, so it prints without
                // the "error:" prefix.
                return "unknown command: " + w[0];
        }
    }

    /// <summary>An active object as GameObject.Find takes it, or a path from a root object that may pass inactive ones.</summary>
    static GameObject find(string name)
    {
        // The path walk is tried only when GameObject.Find fails and the name has a "/".
        GameObject g = GameObject.Find(name);
        if (g == null && name.Contains("/"))
        {
            string[] parts = name.Split('/');
            // The root is the first parentless object with the first segment's name; later
            // segments go through Transform.Find one level each, and the loop stops as soon as one
            // is missing.
            Transform t = Engine.Objects().FirstOrDefault(o => o.transform.parent == null && o.name == parts[0])?.transform;
            for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
            g = t?.gameObject;
        }
        if (g == null) throw new Exception("no object " + name);
        return g;
    }
    static Component component(string obj, string type)
    {
        // A component matches on its own class name or its direct base class name only, and the
        // first match in component order wins.
        Component c = find(obj).GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == type || x.GetType().BaseType?.Name == type);
        if (c == null) throw new Exception("no component " + type + " on " + obj);
        return c;
    }
    static object value(Type t, string s)
    {
        // Enums parse by member name, strings pass through as typed, and other types convert with
        // the invariant culture, so "0.5" reads the same under any locale.
        if (t.IsEnum) return Enum.Parse(t, s);
        if (t == typeof(string)) return s;
        return Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
    }
    static object member_value(object o, string member)
    {
        // A segment that parses as an integer is always taken as a list index; a value that is not
        // an IList, or an index out of range, throws.
        if (int.TryParse(member, out int i)) return ((System.Collections.IList)o)[i];
        Type t = o.GetType();
        // Fields are tried before properties, so a field wins over a property of the same name;
        // Static with FlattenHierarchy also reaches public and protected static members of base
        // classes.
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
        FieldInfo f = t.GetField(member, all);
        if (f != null) return f.GetValue(o);
        PropertyInfo p = t.GetProperty(member, all);
        if (p != null) return p.GetValue(o);
        throw new Exception("no member " + member + " on " + t.Name);
    }
    static string show(object o)
    {
        // Collections other than strings print as "[a, b]", recursing into nested ones.
        if (o is System.Collections.IEnumerable e && !(o is string)) return "[" + string.Join(", ", e.Cast<object>().Select(show)) + "]";
        // A destroyed Unity object tests false through UnityEngine.Object's bool conversion, so it
        // prints "null" like a real null.
        return o == null || o is UnityEngine.Object u && !u ? "null" : o.ToString();
    }
    /// <summary>
    /// Builds "root/child/..." by recursing up the parents; "show" prints these paths and find()
    /// accepts the same form.
    /// </summary>
    static string path(Transform t) { return t.parent == null ? t.gameObject.name : path(t.parent) + "/" + t.gameObject.name; }
}
