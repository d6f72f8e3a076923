// The start: plays the engine's part. It loads the menu, reads host events from standard input,
// one a line, runs a frame after each and prints what the game shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Objects that Status reports by name when found active in the hierarchy, in this order; a
    /// name with no object, or only an inactive one, is left out.
    /// </summary>
    static readonly string[] screens = { "Win", "Lose", "PauseMenu", "Tutor", "Loading", "ActionBtn", "Star2", "Star3" };

    public static void Main()
    {
        // Register must come first: LoadLevel only records the index, and the first Frame builds
        // the menu at its end through SceneBuilder, so the first status already shows scene 0
        // while the menu's scripts get Start only in the next frame. Without Register, SceneCount
        // stays 0 and the load is refused.
        Scenes.Register();
        Application.LoadLevel(0);
        EngineHost.Frame();
        Console.WriteLine(Status());
        string line;
        // QuitRequested is checked before each read, so a quit made during the last frame ends the
        // loop without waiting for input; end of input ends it too.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Handle(line);
            Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// Plays one host event, then runs a frame, or the frames of a wait.
    /// </summary>
    public static void Handle(string line)
    {
        // At most two parts: the verb and the rest, which keeps its spaces, as in "touch platform
        // (1) Hit". A blank line gives an empty verb and falls to unknown event.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        // Looked up on each event because a scene load replaces every object; the menu has no
        // controller, so this is null there.
        Animator controller = EngineHost.Find("ThirdPersonController")?.GetComponent<Animator>();
        int frames = 1;
        try
        {
            if (controller == null && (words[0] == "run" || words[0] == "jump" || words[0] == "land"))
            {
                Console.WriteLine("no player in this scene: " + line);
            }
            else switch (words[0])
            {
                case "tap":
                    if (!EngineHost.Tap(rest))
                    {
                        Console.WriteLine("no button calls " + rest);
                    }
                    break;
                case "touch":
                case "leave":
                    Touch(rest, words[0] == "touch");
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, caught below;
                    // Frame clears pressed keys at its end, so GetKeyDown sees this key only in
                    // the frame run right after this event.
                    EngineHost.PressKey(Enum.Parse<KeyCode>(rest));
                    break;
                case "run":
                    controller.SetFloat("Forward", Number(rest));
                    break;
                case "jump":
                    controller.SetBool("OnGround", false);
                    controller.SetFloat("Jump", 1);
                    break;
                case "land":
                    controller.SetBool("OnGround", true);
                    controller.SetFloat("Jump", 0);
                    break;
                case "wait":
                    // Seconds become frames at FrameStep each: "wait 1" with 0.02 gives 50 frames,
                    // while "wait 0.01" gives 0.5, which Math.Round takes to even 0, so no frame
                    // runs; a negative wait runs none either. Each frame adds FrameStep times
                    // timeScale of game time, so at timeScale 0.5 the same 50 frames cover half a
                    // second.
                    frames = (int)Math.Round(Number(rest) / EngineHost.FrameStep);
                    break;
                case "show":
                    Show(rest);
                    break;
                default:
                    Console.WriteLine("unknown event: " + line);
                    break;
            }
        }
        catch (Exception error) when (error is FormatException || error is ArgumentException)
        {
            Console.WriteLine("can't play: " + line);
        }
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame();
        }
    }

    /// <summary>
    /// One line of what the game shows.
    /// </summary>
    public static string Status()
    {
        // In the menu there is no controller, so hp is null and prints as a dash; invariant
        // culture keeps a dot as the decimal point.
        float? hp = EngineHost.Find("ThirdPersonController")?.GetComponent<Chungus_hit>().PlayerHP;
        string coins = EngineHost.Find("CoinsText")?.GetComponent<Text>().text;
        string shown = string.Join(" ", screens.Where(name => EngineHost.Find(name)?.activeInHierarchy == true));
        return string.Format(CultureInfo.InvariantCulture, "scene {0} | HP {1} | coins {2} | shown: {3} | time {4} | levelmanager {5}",
            Application.loadedLevel, hp?.ToString(CultureInfo.InvariantCulture) ?? "-", coins ?? "-", shown, Time.timeScale, PlayerPrefs.GetInt("levelmanager"));
    }

    // Names may hold spaces ("platform (1)"), so the words are split where both halves name objects.
    static void Touch(string names, bool starts)
    {
        // Tries each split point from the left and takes the first where both halves find an
        // object: for "platform (1) Hit" the split after "platform" fails on "(1) Hit" and the
        // next one succeeds. A single word gives no split, so it is always reported missing.
        string[] words = names.Split(' ');
        for (int i = 1; i < words.Length; i++)
        {
            GameObject a = EngineHost.Find(string.Join(" ", words.Take(i)));
            GameObject b = EngineHost.Find(string.Join(" ", words.Skip(i)));
            if (a != null && b != null)
            {
                // Contact itself does nothing if either object is inactive, lacks a collider or
                // neither collider is a trigger, and nothing is printed then.
                EngineHost.Contact(a, b, starts);
                return;
            }
        }
        Console.WriteLine("no such objects: " + names);
    }

    static void Show(string name)
    {
        GameObject obj = EngineHost.Find(name);
        if (obj == null)
        {
            Console.WriteLine("no such object: " + name);
            return;
        }
        // The parent shown is the direct one; a root object reads as under the scene.
        Console.WriteLine(name + ": " + (obj.activeInHierarchy ? "active" : "inactive") + " at " + obj.transform.position
            + " under " + (obj.transform.parent?.gameObject.name ?? "the scene"));
    }

    static float Number(string text)
    {
        // A bad number throws FormatException, which Handle reports as can't play.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
