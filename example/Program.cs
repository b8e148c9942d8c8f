// The start: it plays the editor's part (Scenes builds each scene's objects) and the player's (keys typed one a line).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
    /// <summary>
    /// Each typed word presses one key for a frame. "click" is handled apart in Play, and an empty
    /// line presses nothing but still runs a second of frames.
    /// </summary>
    static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> {
        { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
        { "enter", KeyCode.Return }, { "esc", KeyCode.Escape }, { "space", KeyCode.Space },
        { "1", KeyCode.Alpha1 }, { "2", KeyCode.Alpha2 }, { "3", KeyCode.Alpha3 }, { "4", KeyCode.Alpha4 } };
    /// <summary>
    /// Show indexes this by the Animator's snakeColor integer, which must lie in 0 to 3. A snake
    /// whose parameter was never set reads 0 and shows as plain.
    /// </summary>
    static readonly string[] snakeColors = { "plain", "blue", "green", "red" };

    static void Main() {
        Boot();
        Console.WriteLine(Show());
        string line;
        // Stops at the end of input, when ReadLine gives null.
        while ((line = Console.ReadLine()) != null) {
            Play(line.Trim());
            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(Show());
        }
    }

    // Loads the first scene and runs one second of frames.
    public static void Boot() {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        // At 0.02 s a frame, 50 frames make one second. The load queued above only builds the
        // scene at the end of the first frame, so the scene's scripts start in the second.
        Frames(50);
    }

    // Holds the key down for one frame, then runs out the second.
    public static void Play(string key) {
        if (key == "click") {
            GameObject.Find("Start")?.GetComponent<Button>().onClick.Invoke();
        } else if (keys.ContainsKey(key)) {
            Input.Press(keys[key]);
        } else if (key != "") {
            Console.Error.WriteLine("unknown key: " + key);
        }
        // The key is down for one frame and released before the other 49, so each typed line runs
        // the same 50 frames as Boot.
        Frames(1);
        if (keys.ContainsKey(key)) {
            Input.Release(keys[key]);
        }
        Frames(49);
    }

    public static void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Engine.Frame();
        }
    }

    static string shown(float coordinate) {
        // Rounds to two places and adds 0.0 so that a negative zero prints as 0: -0.004 rounds to
        // -0, and -0 + 0.0 is 0.
        return (Math.Round(coordinate, 2) + 0.0).ToString();
    }

    // What a player would see: the loaded scenes, the texts, the inventory and every sprite in the world.
    public static string Show() {
        var lines = new List<string> { "scenes: " + string.Join(", ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)) };
        // Line breaks become " / " so each text stays on one line; "TALK <--\nHUG" prints as "TALK
        // <-- / HUG".
        lines.AddRange(GameObject.FindObjectsOfType<Text>().Select(t => "text: " + t.text.Replace("\n", " / ")));
        Inventory inventory = GameObject.Find("Inventory")?.GetComponent<Inventory>();
        if (inventory != null) {
            lines.Add("inventory: " + string.Join(", ", inventory.images.Where(i => i.activeSelf).Select(i => i.GetComponent<Image>().sprite.name)));
        }
        foreach (SpriteRenderer body in GameObject.FindObjectsOfType<SpriteRenderer>()) {
            Animator animator = body.GetComponent<Animator>();
            // Equals compares all four channels, so the apple's Color(1, 0, 0, 1) prints " tinted
            // 1,0,0" and a white body prints nothing.
            string tint = body.color.Equals(Color.white) ? "" : " tinted " + body.color.r + "," + body.color.g + "," + body.color.b;
            string snakeColor = animator != null ? ", " + snakeColors[animator.GetInteger("snakeColor")] : "";
            lines.Add(body.gameObject.name + " at (" + shown(body.transform.position.x) + ", " + shown(body.transform.position.y) + ") layer "
                      + body.gameObject.layer + ": " + (body.sprite?.name ?? "no sprite") + tint + snakeColor);
        }
        return string.Join("\n", lines);
    }
}
