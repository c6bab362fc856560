// The start: does Unity's part for the game on the stand-in engine. It lays out the scenes
// (Scenes) and reads one command a line from standard input; the README lists the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityStandIn;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Click calls scripts through reflection, which wraps what they throw in
                // TargetInvocationException, so the inner message is the one printed. A failed
                // command never ends the loop.
                Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # do nothing, so a command file can carry notes.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                Frames(1);
                break;
            case "press":
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "release":
                Engine.Release(Enum.Parse<KeyCode>(words[1]));
                break;
            case "key":
                // Press and release each get a frame of their own, so a script that reads keys
                // once a frame sees the key down and then up.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                Frames(1);
                Engine.Release(Enum.Parse<KeyCode>(words[1]));
                Frames(1);
                break;
            case "frames":
                Frames(int.Parse(words[1]));
                break;
            case "enter":
            case "stay":
            case "exit":
                // "enter" gives "OnTriggerEnter" and "stay" gives "OnTriggerStay".
                string message = "OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1);
                // An optional fourth word repeats the message: "stay Bola Edificio 3" sends it
                // three times. The repeats stop at the first send that reaches no one.
                for (int i = words.Length > 3 ? int.Parse(words[3]) : 1; i > 0; i--)
                {
                    if (!Engine.Trigger(message, Named(words[1]), Named(words[2])))
                    {
                        Console.WriteLine("[trigger] none: a collider is off or missing, or an object inactive");
                        break;
                    }
                }
                Frames(1);
                break;
            case "speed":
                foreach (CarController car in Engine.Objects.SelectMany(g => g.GetComponents<CarController>()))
                {
                    // Invariant culture, so "2.5" reads the same under any machine locale.
                    car.CurrentSpeed = float.Parse(words[1], CultureInfo.InvariantCulture);
                }
                break;
            case "net":
                // Any word other than "on" turns the connection off.
                AndroidNativeFunctions.connected = words[1] == "on";
                break;
            case "show":
                if (words.Length > 1)
                {
                    Show(Named(words[1]).transform, "");
                }
                else
                {
                    ShowScene();
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Runs n frames of 1/60 s; after a scene load one more runs, so that the new scene has
    /// started before the next command, as a player only sees a scene once it has.
    /// </summary>
    public static void Frames(int n)
    {
        // The extra frame after a load is not counted in n.
        for (int i = 0; i < n; i++)
        {
            if (Engine.Frame())
            {
                Engine.Frame();
            }
        }
    }

    /// <summary>
    /// A UI button: the public method on the first active, enabled script of the scene that has it.
    /// </summary>
    static void Click(string name, string argument)
    {
        // When several scripts have the method, the first match in Engine.Objects order wins.
        // GetMethod throws AmbiguousMatchException where a script overloads the name.
        var target = Engine.Objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<MonoBehaviour>())
            .Where(b => b.enabled)
            .Select(b => (script: b, method: b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance)))
            .FirstOrDefault(t => t.method != null);
        if (target.method == null)
        {
            Console.WriteLine("no active script has " + name);
            return;
        }
        Type[] parameters = target.method.GetParameters().Select(p => p.ParameterType).ToArray();
        // Only the first parameter is filled, from the argument word, so "click pulsoNivel 2"
        // passes the int 2. With no word, a value-type parameter makes ChangeType throw.
        target.method.Invoke(target.script, parameters.Length == 0 ? null
            : new[] { Convert.ChangeType(argument, parameters[0], CultureInfo.InvariantCulture) });
    }

    /// <summary>
    /// Takes the first object with the name, active or not. The exception's message is printed by
    /// Main.
    /// </summary>
    public static GameObject Named(string name) =>
        Engine.Objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);

    static void ShowScene()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale);
        Console.WriteLine("GlobalVars: " + string.Join(", ", typeof(GlobalVars).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(f => f.Name + "=" + f.GetValue(null))));
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
        // Only roots are listed; "show name" walks one object's children.
        foreach (GameObject root in Engine.Objects.Where(g => g.transform.parent == null))
        {
            Console.WriteLine("  " + Describe(root));
        }
    }

    static void Show(Transform shown, string indent)
    {
        Console.WriteLine(indent + Describe(shown.gameObject) + "; at " + shown.localPosition + ", euler " + shown.localEulerAngles);
        for (int i = 0; i < shown.childCount; i++)
        {
            Show(shown.GetChild(i), indent + "  ");
        }
    }

    /// <summary>
    /// Name, active state and each component's visible state.
    /// </summary>
    static string Describe(GameObject shown) =>
        shown.name + (shown.activeSelf ? " on" : " off") + string.Concat(shown.GetComponents<Component>().Select(c => c switch
        {
            Transform => "",
            Text text => ", Text \"" + text.text + "\"",
            Image image => ", Image " + image.sprite?.name,
            Renderer renderer => ", Renderer " + string.Join("/", renderer.materials.Select(m => m.name)),
            Behaviour behaviour => ", " + c.GetType().Name + (behaviour.enabled ? "" : " (disabled)"),
            _ => ", " + c.GetType().Name,
        }));
}
