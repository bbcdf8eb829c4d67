// The start: does the Unity host's part and no more. It lists the game's scenes, loads the first, and
// runs frames and the player's input from commands on standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Menu");
        // ReadLine returns null at the end of input, so a piped command list ends the program
        // after its last line.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // Splitting with RemoveEmptyEntries turns a blank or all-space line into an empty array.
        // FirstOrDefault then gives null, and the null case does nothing, so runs of spaces never
        // yield empty words.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "frames":
                    // Each frame lasts 0.02 s, which at timeScale 1 equals fixedDeltaTime, so
                    // "frames 3" runs three frames with one physics step each. A count of 0 or
                    // less runs no frame at all.
                    for (int i = int.Parse(words[1]); i > 0; i--)
                    {
                        Engine.Frame(0.02f);
                    }
                    break;
                case "click":
                    // The fourth word is optional; without it the argument is null.
                    Click(Find(words[1]), words[2], words.ElementAtOrDefault(3));
                    break;
                case "toggle":
                    var toggle = Find(words[1]).GetComponent<Toggle>();
                    toggle.isOn = !toggle.isOn;
                    break;
                case "axis":
                    // Parsing with the invariant culture reads "0.5" the same way whatever the
                    // machine's locale is.
                    CrossPlatformInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "collide":
                    Engine.Collide(Find(words[1]), Find(words[2]));
                    break;
                case "trigger":
                    Engine.Trigger(Find(words[1]), Find(words[2]));
                    break;
                case "show":
                    Engine.objects.ForEach(o => Console.WriteLine(Describe(o)));
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e)
        {
            // A missing word (IndexOutOfRangeException), a bad number or an unknown name is
            // printed here and the read loop goes on. InnerException unwraps the
            // TargetInvocationException that Click's reflective Invoke wraps around an error, so
            // the line shows the script's own message.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>
    /// The first active object of that name, else the first hidden one.
    /// </summary>
    public static GameObject Find(string name) =>
        Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
        ?? throw new ArgumentException("no object " + name);

    /// <summary>
    /// A button press: the public method on the object's component that has it.
    /// </summary>
    static void Click(GameObject target, string method, string argument)
    {
        // Components are searched in the order they were added, and the first whose type has a
        // public method of that name wins. Since Scenes puts every manager on GameManager, one
        // object can answer many different clicks.
        var component = target.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMethod(method) != null)
            ?? throw new ArgumentException($"no method {method} on {target.name}");
        var info = component.GetType().GetMethod(method);
        // Every parameter gets the same single word, converted to that parameter's type; a method
        // with no parameters gets an empty array.
        info.Invoke(component, info.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    /// <summary>
    /// A typical line reads "VibrationToggle active (0.00, 0.00, 0.00) toggle off": name, state and
    /// position, then text, material and toggle only where the object has those components.
    /// </summary>
    static string Describe(GameObject o) =>
        $"{o.name} {(o.activeInHierarchy ? "active" : "hidden")} {o.transform.position}"
        + (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text ? " text " + text.text : "")
        + (o.GetComponent<Renderer>() is Renderer renderer ? " material " + renderer.sharedMaterial?.name : "")
        + (o.GetComponent<Toggle>() is Toggle toggle ? " toggle " + (toggle.isOn ? "on" : "off") : "");
}
