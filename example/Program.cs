/*
 * Drives the game from standard input: it registers the scenes, loads Game, then runs each line as
 * a command and prints either the resulting status or the line it could not read, stopping at end
 * of input.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays the game on the engine stand-in from commands typed on standard input, a line each: KEY [N]
// holds a KeyCode for N frames, aim X Z points the mouse at world X, Z, wait N runs N frames.
static class Program
{
    private const float frameLength = 1 / 60f;

    static void Main()
    {
        // Invariant culture makes aim parse, and the status print, with a dot for decimals.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        GameScene.Register();
        Engine.LoadScene("Game");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) ? Status() : "can't read: " + line);
        }
    }

    private static bool Run(string[] words)
    {
        // A key with no count is held for one frame; a count of zero or below runs no frames.
        var frames = 1;
        if (words.Length == 3 && words[0] == "aim" && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var z))
        {
            Engine.PointMouse(x, z);
            return true;
        }
        // wait with no count falls through to the key parse and fails, as no KeyCode is named
        // wait.
        if (words.Length == 0 || words.Length > 2 || words.Length == 2 && !int.TryParse(words[1], out frames)) return false;
        if (words[0] == "wait" && words.Length == 2)
        {
            Steps(frames);
            return true;
        }
        // IsDefined rejects numbers such as 99 that Enum.TryParse would accept.
        if (!Enum.TryParse(words[0], out KeyCode key) || !Enum.IsDefined(key)) return false;
        Engine.Press(key);
        Steps(frames);
        Engine.Release(key);
        return true;
    }

    private static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(frameLength);
        }
    }

    private static string Status()
    {
        var player = GameObject.FindWithTag("Player");
        // With no player, as in the Death scene, only the scene name is printed.
        if (player == null) return Engine.Scene;
        var selected = Engine.Objects.FirstOrDefault(gameObject => gameObject.GetComponent<Button>()?.interactable == false);
        return string.Format("{0}: player at {1}, health {2:F0}, mana {3:F0}, ability {4}, enemies {5}",
            Engine.Scene, player.transform.position, GameObject.Find("HealthSlider").GetComponent<Slider>().value,
            GameObject.Find("ManaSlider").GetComponent<Slider>().value, selected?.name ?? "none", Engine.Objects.Count(gameObject => gameObject.tag == "Enemy"));
    }
}
