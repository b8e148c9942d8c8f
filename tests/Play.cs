// Drives the start as a player would: each test boots the game afresh and types keys.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {
    protected Play() {
        // Unlocks are static, kept for a whole run of the game; each test is a new run.
        typeof(UnlockLevels).GetField("unlocked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new[] { true, false, false, false });
        Program.Boot();
    }

    protected static void Keys(string keys) {
        foreach (string key in keys.Split(' ')) {
            Program.Play(key);
        }
    }

    protected static string Scenes() {
        return string.Join(", ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name));
    }

    protected static string TextOf(string name) {
        return GameObject.Find(name)?.GetComponent<Text>().text;
    }

    protected static GameObject Snake() {
        return GameObject.Find("snake player");
    }

    protected static (int, int) Tile(GameObject walker) {
        return ((int)System.Math.Round(walker.transform.position.x / 4), (int)System.Math.Round(walker.transform.position.y / 4));
    }

    protected static string[] Slots() {
        return GameObject.Find("Inventory").GetComponent<Inventory>().images.Where(i => i.activeSelf).Select(i => i.GetComponent<Image>().sprite.name).ToArray();
    }

    // From the title into level 1: the snake stands on tile (1, 1).
    protected static void EnterLevel1() {
        Keys("click right enter");
    }

}
