/*
 * Plays level 1 and the level select through typed key lines, then checks the texts, inventory
 * slots, tile positions and loaded scenes that result. It covers the monkey's dialogue and gift,
 * escaping a dialogue, the penguin's blueberry quest, and which levels open after a win.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AnimalTests : Play {
    [Fact]
    public void Talking_runs_the_dialogue_and_closing_it_gives_the_item() {
        EnterLevel1();
        // One step down to tile (1, 0) brings the monkey at (1, -1) into reach, and enter then
        // brings up the text checked next.
        Keys("down enter");
        Assert.Equal("TALK <--\nHUG", TextOf("text"));
        Keys("left");
        // While that text is up, left leaves the snake at (1, 0).
        Assert.Equal((1, 0), Tile(Snake()));
        Keys("enter");
        Assert.Equal("Hello, little snake!", TextOf("text"));
        Keys("enter");
        Assert.Equal("Take this green bean for the road.", TextOf("text"));
        Keys("enter");
        Assert.Null(GameObject.Find("text"));
        Assert.Equal(new[] { "greenbean" }, Slots());
        Keys("left");
        Assert.Equal((0, 0), Tile(Snake()));
    }

    [Fact]
    public void Escape_closes_the_dialogue_at_any_point_without_the_item() {
        EnterLevel1();
        Keys("down enter enter esc");
        Assert.Null(GameObject.Find("text"));
        Assert.Empty(Slots());
        Assert.Equal("level1", Scenes());
        Keys("left");
        Assert.Equal((0, 0), Tile(Snake()));
    }

    [Fact]
    public void The_quest_animal_takes_its_item_and_counts_as_won_only_with_it() {
        EnterLevel1();
        Keys("right right right down enter enter");
        Assert.Equal("I lost my blueberry behind the red wall.", TextOf("text"));
        Keys("esc up left left left");
        WinLevel();
        Assert.Empty(Slots());
        Assert.Equal("happy penguin", GameObject.Find("penguin").GetComponent<SpriteRenderer>().sprite.name);
        Assert.NotNull(GameObject.Find("LevelWin"));
    }

    [Fact]
    public void Winning_a_level_stops_the_snake_and_unlocks_the_next_up_to_the_last() {
        EnterLevel1();
        WinLevel();
        var wonAt = Tile(Snake());
        Keys("up");
        Assert.Equal(wonAt, Tile(Snake()));
        Keys("esc");
        Assert.Equal("Level 2", TextOf("Level2"));
        Assert.NotNull(GameObject.Find("Level2Tile"));

        SceneManager.LoadScene("level4");
        // LoadScene only queues the load, so this empty line runs a second of frames in which
        // level4 is built and started.
        Keys("");
        WinLevel();
        Keys("esc");
        // After wins in level1 and level4, only Level 2 reads open; winning level4, the last,
        // unlocks nothing more.
        Assert.Equal(new[] { "Level 2", "LOCKED", "LOCKED" }, new[] { TextOf("Level2"), TextOf("Level3"), TextOf("Level4") });
    }

    // From tile (1, 1): eats the apple, passes the red wall for the blueberry, brings it to the penguin and closes its thanks.
    static void WinLevel() {
        // The blueberry lies at tile (9, 1), beyond the red wall at x 7. The penguin stands at (5,
        // -1) and is in reach from (5, 0).
        Keys("right enter down enter right right right right right right enter enter left left left down enter enter");
        Assert.Equal("My blueberry! Thank you, snake!", TextOf("text"));
        Keys("enter");
    }
}
