// The example host: does the engine's part for the scripts. It loads scene 0 on Android through the scene
// builders and runs one typed command a line (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Each wait is cut into frames of this length; wait 1 gives 10 frames, and wait 0.04 rounds to
    /// 0 frames and advances nothing.
    /// </summary>
    const float FrameTime = 0.1f;

    /// <summary>
    /// Scene 0 is built first, then lines are read until input ends, when ReadLine gives null.
    /// </summary>
    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        Engine.Start(Scenes.Build, RuntimePlatform.Android);
    }

    /// <summary>
    /// Only MistypedLine is caught here, so any other exception, including one thrown inside a
    /// called script, leaves Run and ends Main's loop.
    /// </summary>
    public static void Run(string line)
    {
        try
        {
            Command(line);
        }
        catch (MistypedLine mistyped)
        {
            Console.WriteLine("mistyped line: " + mistyped.Message);
        }
    }

    /// <summary>A typed line the host can't carry out; the scripts' own exceptions are never of this type.</summary>
    class MistypedLine : Exception
    {
        public MistypedLine(string message) : base(message) { }
    }

    static void Command(string line)
    {
        // Splitting without empty entries lets words be separated by any number of spaces. Blank
        // lines and lines starting with # are skipped without being echoed.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        Console.WriteLine("> " + line.Trim());
        // Any missing word throws a MistypedLine that names the word before it; "touch" alone
        // reports "missing argument after touch". Index is at least 1 wherever this is called, so
        // words[index - 1] exists.
        string Word(int index)
        {
            return index < words.Length ? words[index] : throw new MistypedLine("missing argument after " + words[index - 1]);
        }
        switch (words[0])
        {
            case "wait":
                // The invariant culture makes "0.5" parse the same on every machine.
                float seconds = float.TryParse(Word(1), NumberStyles.Float, CultureInfo.InvariantCulture, out float read) ? read
                    : throw new MistypedLine("not a number: " + Word(1));
                int frames = (int)Math.Round(seconds / FrameTime);
                for (int i = 0; i < frames; i++)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            case "call":
                // Every word after the method name is joined back with single spaces into one
                // text, which Call then reads as an int, a bool or a string.
                Call(Word(1), words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
                break;
            case "touch":
                // The finger goes to the object's x and y, and z is dropped. The scene builders
                // place on-screen controls at pixel positions so that this lands on them.
                Vector3 spot = Named(Word(1)).transform.position;
                Input.PutFinger(new Vector2(spot.x, spot.y));
                break;
            case "release":
                Input.LiftFingers();
                break;
            case "key":
                // IsDefined rejects numeric text such as "999", which TryParse alone would accept
                // as an undefined KeyCode.
                Input.HoldKey(Enum.TryParse(Word(1), out KeyCode key) && Enum.IsDefined(key) ? key
                    : throw new MistypedLine("unknown key: " + Word(1)));
                break;
            case "contact":
            case "leave":
                // The two commands share one path. The command word alone decides whether touching
                // starts or stops.
                if (!Engine.Contact(Named(Word(1)), Named(Word(2)), words[0] == "contact"))
                {
                    Console.WriteLine("no contact: one of them has no active, enabled collider");
                }
                break;
            case "show":
                Show(Named(Word(1)));
                break;
            case "pause":
                Engine.Pause(bool.TryParse(Word(1), out bool paused) ? paused : throw new MistypedLine("not true or false: " + Word(1)));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>What a scene button bound to the method does: calls it on the scene's scripts that have it.</summary>
    static void Call(string method, string text)
    {
        // Text is tried as an int first, then as a bool, and is otherwise kept as a string. "call
        // F 3" passes 3, "call F true" passes true, and "call F 3.5" passes "3.5".
        object argument = text == null ? null
            : int.TryParse(text, out int number) ? number
            : bool.TryParse(text, out bool flag) ? flag : (object)text;
        int called = 0;
        // ToList takes a snapshot first, so a called method that creates or destroys objects does
        // not change the list being walked.
        foreach (MonoBehaviour script in Engine.Objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            MethodInfo target = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            // Only the parameter count is matched against the argument, not the parameter's type.
            if (target != null && target.GetParameters().Length == (argument == null ? 0 : 1))
            {
                // DoNotWrapExceptions lets a script's own exception arrive as itself, not wrapped
                // in TargetInvocationException.
                target.Invoke(script, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
                called++;
            }
        }
        if (called == 0)
        {
            Console.WriteLine("no script in the scene has " + method);
        }
    }

    public static GameObject Named(string name)
    {
        // When several objects share a name, the first in Engine.Objects is used.
        return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new MistypedLine("no object named " + name);
    }

    static void Show(GameObject shown)
    {
        Console.WriteLine(shown.name + " active=" + shown.activeInHierarchy + " position=" + shown.transform.position
            + " rotation=" + shown.transform.rotation + " scale=" + shown.transform.localScale);
        // Skip(1) leaves out the first component returned. Each remaining one prints public
        // fields, then public properties.
        foreach (Component component in shown.GetComponents<Component>().Skip(1))
        {
            Type type = component.GetType();
            // Array fields are left out. Static fields are read with a null target. Properties
            // declared on Component or UnityEngine.Object themselves are left out, so only the
            // script's own properties are shown.
            var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(f => !f.FieldType.IsArray)
                .Select(f => (f.Name, Value: f.GetValue(f.IsStatic ? null : component)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object))
                    .Select(p => (p.Name, Value: p.GetValue(component))))
                .Select(v => v.Name + "=" + Describe(v.Value));
            Console.WriteLine("  " + type.Name + ": " + string.Join(" ", values));
        }
    }

    /// <summary>An object by its name; a nameless asset (a renderer's material) by its public fields.</summary>
    static string Describe(object value)
    {
        if (!(value is UnityEngine.Object asset))
        {
            return (value ?? "null").ToString();
        }
        if (asset == null)
        {
            return "null";
        }
        // A nameless asset is described as its public fields in braces, recursively; a nested
        // engine object inside it goes through the same rules.
        return asset.name ?? "{" + string.Join(" ", asset.GetType().GetFields().Select(f => f.Name + "=" + Describe(f.GetValue(asset)))) + "}";
    }
}
