// The start: plays the host's part (the engine's frames, the scenes and the player's input) from commands on
// standard input, one a line, until the input ends.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Registers the scene builder, queues the menu and runs one frame so that the load takes effect
// and the menu's scripts start, then hands each input line to Commands.Run. Time moves only when a
// command runs frames, so a scene load triggered by a command shows up at the next frames or key
// command.
Scenes.Setup();
SceneManager.LoadScene("Menu");
Engine.Frame();
for (string line; (line = Console.ReadLine()) != null;)
    Commands.Run(line);

public static class Commands
{
    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            // The lookup skips inactive objects, so for click, slide and hit a hidden or unknown
            // name gives null and the command falls through to the error line.
            var o = w.Length > 1 ? GameObject.Find(w[1]) : null;
            switch (w[0])
            {
                case "frames":
                    for (int n = int.Parse(w[1]); n > 0; n--) Engine.Frame();
                    return;
                case "tilt":
                    Input.acceleration.x = Number(w[1]);
                    return;
                case "key" when Enum.TryParse(w[1], out KeyCode key):
                    // The key is held for exactly one frame, so a script that polls GetKey in
                    // Update sees it once.
                    Input.held.Add(key);
                    Engine.Frame();
                    Input.held.Remove(key);
                    return;
                case "click" when o != null:
                    o.SendMessage(w[2]);
                    return;
                case "slide" when o?.GetComponent<Slider>() is Slider slider:
                    slider.value = Number(w[2]);
                    return;
                // Both objects must be active and the second must have a Collider, which goes to
                // the first object's scripts as the other collider of the trigger.
                case "hit" when o != null && GameObject.Find(w[2])?.GetComponent<Collider>() is Collider other:
                    o.SendMessage("OnTriggerEnter", other);
                    return;
                case "online" when w[1] is "yes" or "no":
                    Application.internetReachability = w[1] == "yes" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                    return;
                case "ad" when Enum.TryParse(w[1], out ShowResult result):
                    Advertisement.nextResult = result;
                    return;
                case "show" when Engine.objects.Find(g => g.name == w[1]) is GameObject g:
                    Show(g);
                    return;
            }
        }
        catch (Exception e) when (e is FormatException or IndexOutOfRangeException) { }
        // Reached when no case matches or its guard fails, and also after a missing word or a
        // number that can't be parsed, such as "frames x" or a bare "tilt", which the catch
        // swallows.
        Console.WriteLine("unknown object or command: " + line);
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // What the inspector shows.
    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name} in scene {SceneManager.GetActiveScene().name}: active {g.activeSelf}, position {g.transform.position}, angles {g.transform.localEulerAngles}");
        // Case order matters: Text, Image, Slider and scripts all derive from Behaviour, so they
        // must be tested before the Behaviour case. A script also lists inherited public fields
        // such as enabled, and a Transform falls to the last case.
        foreach (var c in g.components)
            Console.WriteLine(c switch
            {
                Text t => "  Text: " + t.text,
                Image i => "  Image: " + i.color,
                Slider s => "  Slider: " + s.value,
                MonoBehaviour m => $"  {m.GetType().Name}: "
                    + string.Join(", ", m.GetType().GetFields().Select(f => f.Name + " " + Format(f.GetValue(m)))),
                Rigidbody r => "  Rigidbody: kinematic " + r.isKinematic,
                Behaviour b => $"  {b.GetType().Name}{(b.enabled ? "" : " (disabled)")}{(b is AudioSource a ? ": pitch " + a.pitch : "")}",
                _ => "  " + c.GetType().Name,
            });
    }

    /// <summary>
    /// Prints any collection except a string as a bracketed list, so an array of two GameObjects
    /// prints as "[SlowSpeed, SkipLevel]" because a GameObject prints its name; null prints as
    /// nothing after the field name.
    /// </summary>
    static string Format(object v) => v is IEnumerable e and not string ? "[" + string.Join(", ", e.Cast<object>()) + "]" : v?.ToString();
}
