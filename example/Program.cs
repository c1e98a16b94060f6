// The start: loads "Main Menu", then plays one frame, or N when the line starts with a number N,
// for each line of standard input, and prints the screen after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input, one line at a time, after Game.Begin. Each line's words set
/// a frame count, a click, the mouse position, button presses and held keys. Game.Play then plays
/// the frames, and a one-line screen summary is printed. With "show", every live object is also
/// listed with its position, angle and what it draws.
/// </summary>
public static class Program
{
    /// <summary>
    /// Words are upper-cased before lookup, so "w" and "W" both hold W. Any word matching neither
    /// this table nor a command is ignored.
    /// </summary>
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        { "W", KeyCode.W }, { "A", KeyCode.A }, { "S", KeyCode.S }, { "D", KeyCode.D }, { "E", KeyCode.E },
        { "I", KeyCode.I }, { "R", KeyCode.R }, { "1", KeyCode.Alpha1 }, { "2", KeyCode.Alpha2 }, { "3", KeyCode.Alpha3 },
    };

    public static void Main()
    {
        Game.Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // An empty line gives no words and plays one frame with nothing held.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            bool show = false;
            List<KeyCode> held = new List<KeyCode>();
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                // Only the first word can be a count. "5 W" plays five frames holding W, while "W
                // 5" holds W for one frame. A count of 0 or less plays nothing but still prints
                // the screen.
                if (i == 0 && int.TryParse(word, out int count))
                {
                    frames = count;
                }
                else if (word == "click")
                {
                    // Input.Advance reads the click on the next frame and clears it, so a line
                    // clicks once however many frames it plays.
                    Input.click = true;
                }
                else if (word == "show")
                {
                    show = true;
                }
                else if (word.StartsWith("mouse="))
                {
                    // Coordinates are screen pixels, parsed with the invariant culture. A value
                    // that is not a number makes float.Parse throw.
                    string[] xy = word.Substring(6).Split(',');
                    Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                }
                else if (word.StartsWith("ui="))
                {
                    // The button is pressed at once, before this line's frames are played.
                    if (!Game.Press(word.Substring(3)))
                    {
                        Console.WriteLine("No button named " + word.Substring(3));
                    }
                }
                else if (Keys.TryGetValue(word.ToUpperInvariant(), out KeyCode key))
                {
                    held.Add(key);
                }
            }
            Game.Play(frames, held.ToArray());
            Console.WriteLine(Screen());
            if (show)
            {
                // Engine.objects holds the live objects, kept ones included, so prefabs are never
                // listed.
                foreach (GameObject o in Engine.objects)
                {
                    Console.WriteLine("  " + o.name + " " + o.transform.position + " " + Angle(o.transform).ToString("F0") + "°" + Draws(o));
                }
            }
        }
    }

    /// <summary>The loaded scenes, the HUD's texts, the player's position and the prompts shown.</summary>
    static string Screen()
    {
        List<string> scenes = new List<string>();
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            scenes.Add(SceneManager.GetSceneAt(i).name);
        }
        string screen = "[" + string.Join(", ", scenes) + "]";
        UIScript ui = GameObject.Find("UI Canvas")?.GetComponent<UIScript>();
        PlayerScript player = GameObject.Find("Player Mask")?.GetComponent<PlayerScript>();
        // Until "Style A Start" has been built, only the scene names print.
        if (ui == null || player == null)
        {
            return screen;
        }
        screen += " " + ui.coinTextDisplay.text + " | " + ui.floorNumberDisplay.text + " | " + ui.healthBarText.text
            + " | " + ui.SLOT1TEXT.text + ", " + ui.SLOT2TEXT.text + ", " + ui.SLOT3TEXT.text + " | player " + player.transform.position;
        foreach (TextMesh prompt in new[] { player.eText, player.eText2, player.gameEndText })
        {
            if (prompt.GetComponent<Renderer>().enabled)
            {
                screen += " | " + prompt.text;
            }
        }
        return screen;
    }

    static float Angle(Transform transform)
    {
        Vector3 right = transform.right;
        // The angle comes from the rotated right vector: a 10° turn about z gives right = (cos
        // 10°, sin 10°), and Atan2 returns 10.
        return Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg;
    }

    /// <summary>What the object draws: text, colour, shown or hidden.</summary>
    static string Draws(GameObject o)
    {
        string draws = "";
        TextMesh mesh = o.GetComponent<TextMesh>();
        if (mesh != null)
        {
            // Line breaks in the text print as " / " so each object stays on one line.
            draws += " \"" + mesh.text?.Replace("\n", " / ") + "\" " + mesh.color;
        }
        SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            draws += " sprite " + sprite.sprite?.name + " " + sprite.color + " scale " + o.transform.localScale;
        }
        Renderer renderer = o.GetComponent<Renderer>();
        if (renderer != null)
        {
            draws += renderer.enabled ? " shown" : " hidden";
        }
        Text text = o.GetComponent<Text>();
        if (text != null)
        {
            draws += " \"" + text.text + "\"";
        }
        Image image = o.GetComponent<Image>();
        if (image != null)
        {
            draws += " " + image.color;
        }
        Animator animator = o.GetComponent<Animator>();
        if (animator != null)
        {
            draws += " playing " + (animator.state ?? "nothing");
        }
        return draws;
    }
}
