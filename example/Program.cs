/*
 * Drives the game from console text: Start registers the scene builders and loads scene 0, then
 * Main feeds each input line to Run until Engine.hasQuit is set or the input ends. Run turns each
 * command into a button press, a dropdown change, a run of Frame-long Engine.Step calls or a
 * printout of the UI, and then takes a zero-length step. Find picks controls by object name.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start. It does the engine's part: loads the menu scene, then reads commands, one a line,
/// until the input ends or the game quits, and runs a frame of 0 s after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per step of the wait command: wait 1 gives Math.Round(1 / 0.1) = 10 steps of 0.1 s.
    /// </summary>
    public const float Frame = 0.1f;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start()
    {
        // Must come before LoadScene, which calls the builder stored at that index of
        // SceneManager.scenes.
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step(0);
    }

    /// <summary>
    /// click NAME, down NAME, up NAME, drop NAME N, wait SECONDS, show.
    /// </summary>
    public static void Run(string line)
    {
        // Runs of spaces give no empty words; a blank line yields none and returns before any step
        // is taken.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
            case "down":
            case "up":
                Press(words[0], name);
                break;
            case "drop":
                Dropdown drop = Find<Dropdown>(name);
                if (drop == null || words.Length < 3 || !int.TryParse(words[2], out int option))
                {
                    Console.WriteLine("no active dropdown " + name + " with an option");
                    break;
                }
                drop.value = option;
                break;
            case "wait":
                // The parse result is ignored, so a missing or bad number leaves 0 and gives no
                // steps. Math.Round rounds halves to even, so wait 0.25 gives 2.5 and then 2
                // steps, not 3.
                double.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds);
                for (int i = 0; i < Math.Round(seconds / Frame); i++)
                {
                    Engine.Step(Frame);
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
        Engine.Step(0);
    }

    /// <summary>
    /// click only invokes onClick; down sends a pointer-down to the button's handler, if it has
    /// one, and returns; up sends a pointer-up and then also clicks.
    /// </summary>
    private static void Press(string how, string name)
    {
        Button btn = Find<Button>(name);
        if (btn == null)
        {
            Console.WriteLine("no active button " + name);
            return;
        }
        if (how == "down")
        {
            btn.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
            return;
        }
        if (how == "up")
        {
            btn.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
        }
        btn.onClick.Invoke();
    }

    /// <summary>
    /// The topmost (last drawn) active component of that name; a button must be interactable.
    /// </summary>
    public static T Find<T>(string name) where T : Component
    {
        T found = null;
        foreach (T c in UnityEngine.Object.FindObjectsOfType<T>())
        {
            // Only buttons are checked for interactable; other components match on name alone, and
            // a later match replaces an earlier one.
            if (c.name == name && (!(c is Button btn) || btn.interactable))
            {
                found = c;
            }
        }
        return found;
    }

    private static void Show()
    {
        Console.WriteLine("timeScale " + Time.timeScale);
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(Path(text) + " = " + text.text);
        }
        foreach (Image img in UnityEngine.Object.FindObjectsOfType<Image>())
        {
            Console.WriteLine(Path(img) + " fill " + img.fillAmount + " " + img.color + " at " + img.transform.position);
        }
        foreach (Dropdown drop in UnityEngine.Object.FindObjectsOfType<Dropdown>())
        {
            Console.WriteLine(Path(drop) + " value " + drop.value);
        }
        foreach (AudioSource audio in UnityEngine.Object.FindObjectsOfType<AudioSource>())
        {
            if (audio.isPlaying)
            {
                Console.WriteLine(Path(audio) + " playing");
            }
        }
    }

    /// <summary>
    /// Only the top-level ancestor's name is kept, so btnYes under ShareView's Panel prints as
    /// ShareView/btnYes.
    /// </summary>
    private static string Path(Component c)
    {
        Transform root = c.transform;
        while (root.parent != null)
        {
            root = root.parent;
        }
        return root.name + "/" + c.name;
    }
}
