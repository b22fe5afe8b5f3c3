using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: starts in TitleScene and passes a player's touches and tilts, typed one command a line.
/// </summary>
public static class Host
{
    public static void Main()
    {
        // These are set before Start so that the title's own load and its first texts are printed
        // too.
        Engine.Loaded = name => Console.WriteLine("scene " + name);
        Engine.TextChanged = text => Console.WriteLine(text.gameObject.name + ": " + text.text);
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Loads TitleScene and runs its first frame, as the game does when it opens.</summary>
    public static void Start()
    {
        Engine.Scenes = Scenes.All;
        Engine.Load("TitleScene");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one, and rest rejoins the words after the command with single
        // spaces, so a name such as "Win/Game Over" comes through whole.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string rest = string.Join(" ", words.Skip(1));
        try
        {
            switch (words[0])
            {
                case "tap":
                    var target = GameObject.Find(rest);
                    if (target == null)
                        Console.WriteLine("no object named " + rest);
                    else
                        Press(Camera.main.WorldToScreenPoint(target.transform.position), 1);
                    break;
                case "hold":
                    Press(new Vector2(Screen.width / 2f, Screen.height / 2f), Frames(words[1]));
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "wait":
                    for (int i = Frames(words[1]); i > 0; i--)
                        Engine.Frame();
                    break;
                case "load":
                    if (!Engine.Load(rest))
                        Console.WriteLine("no scene named " + rest);
                    break;
                case "look":
                    Look();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("expected numbers: " + line);
        }
    }

    /// <summary>A finger rests on the screen point for some frames, then lifts for one.</summary>
    static void Press(Vector2 point, int frames)
    {
        Engine.Finger = point;
        for (int i = 0; i < frames; i++)
            Engine.Frame();
        Engine.Finger = null;
        // The lifted frame gives touchCount 0. Only the first frame with the finger down is a
        // Began touch, so one press fires OnMouseDown once however long it is held.
        Engine.Frame();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// "wait 3.1" gives 155 frames of 0.02 s each; anything under half a frame rounds to 0, so
    /// "hold 0.005" lets no frame see the finger at all.
    /// </summary>
    static int Frames(string seconds) => (int)Math.Round(Number(seconds) / Time.deltaTime);

    static void Look()
    {
        foreach (var o in Engine.Objects)
        {
            var p = o.transform.position;
            string line = FormattableString.Invariant($"{o.name} ({p.x:0.##}, {p.y:0.##}, {p.z:0.##})");
            var text = o.GetComponent<Text>();
            if (text != null)
                line += FormattableString.Invariant($" text \"{text.text}\" alpha {text.color.a}");
            var art = o.GetComponent<SpriteRenderer>();
            if (art != null)
                line += FormattableString.Invariant($" sprite {art.sprite?.name} alpha {art.color.a}");
            var sound = o.GetComponent<AudioSource>();
            if (sound != null && sound.isPlaying)
                line += " sound playing";
            else if (sound?.lastShot != null)
                line += " played " + sound.lastShot.name;
            var animation = o.GetComponent<Animation>();
            if (animation != null)
                line += FormattableString.Invariant($" stir speed {animation["stir"].speed}");
            Console.WriteLine(line);
        }
    }
}
