/*
 * Checks the hug mini-game, which loads over level1 when HUG is chosen from an animal's menu. It
 * covers head, body and tail movement on a 5-unit grid, the win, the timed loss and the penalised
 * hug, and the energy change applied after escape. At and SpriteOf read positions and sprite names
 * by object name.
 */
using UnityEngine;
using Xunit;

public class HugTests : Play {
    static Vector2 At(string name) {
        Vector3 position = GameObject.Find(name).transform.position;
        // Rounds to whole units so that float drift cannot break equality with grid points such as
        // (205, 5).
        return new Vector2((float)System.Math.Round(position.x), (float)System.Math.Round(position.y));
    }

    static string SpriteOf(string name) {
        return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    [Fact]
    public void Choosing_hug_loads_the_mini_game_over_the_level_with_that_animal() {
        EnterLevel1();
        Keys("down enter down");
        Assert.Equal("TALK\nHUG <--", TextOf("text"));
        Keys("enter");
        // level1 stays loaded, and the mini-game scene is added after it.
        Assert.Equal("level1, HugTestScene", Scenes());
        Assert.Equal("monkey", SpriteOf("animal"));
        Assert.Equal(Color.white, GameObject.Find("Background").GetComponent<SpriteRenderer>().color);
        // The mini-game is placed far from the level: the head starts at (205, 5), next to the
        // animal at (200, 0).
        Assert.Equal(new Vector2(205, 5), At("head"));
        Assert.Equal(new Vector2(200, 0), At("animal"));
    }

    [Fact]
    public void The_trapping_move_wins_the_hug_and_the_animal_counts_as_hugged() {
        EnterLevel1();
        // Eighteen alternating steps and one down cost 19 energy points: 100 - 19 = 81.
        Keys("right left right left right left right left right left right left right left right left right left down");
        Assert.Equal("Energy: 81%", TextOf("Energy"));
        // Left is the trapping move that wins at once.
        Keys("enter down enter left");
        Assert.Equal("You hugged the monkey!\n+15% Energy\n\nPress Escape to Exit!", TextOf("WinText"));
        Assert.Null(GameObject.Find("Timer"));

        Keys("esc");
        Assert.Equal("level1", Scenes());
        // The win bonus is added after escape: 81 + 15 = 96.
        Assert.Equal("Energy: 96%", TextOf("Energy"));
        Keys("enter down enter");
        Assert.Equal("You already hugged this animal!", TextOf("text"));
        Keys("enter");
        Assert.Null(GameObject.Find("text"));
        // The snake had stood on (1, 0), so up returns it to (1, 1).
        Keys("up");
        Assert.Equal((1, 1), Tile(Snake()));
    }

    [Fact]
    public void The_body_follows_the_head_and_the_animal_runs_to_its_one_free_tile() {
        EnterLevel1();
        Keys("down enter down enter up");
        // Each segment takes the place the one ahead of it held, one 5-unit step behind. The
        // animal moves from (200, 0) to (200, 5).
        Assert.Equal(new[] { new Vector2(205, 10), new Vector2(205, 5), new Vector2(205, 0) }, new[] { At("head"), At("body"), At("tail") });
        Assert.Equal("straight", SpriteOf("body"));
        Assert.Equal(new Vector2(200, 5), At("animal"));

        Keys("right");
        Assert.Equal(new[] { new Vector2(210, 10), new Vector2(205, 10), new Vector2(205, 5) }, new[] { At("head"), At("body"), At("tail") });
        // A turn gives the middle segment the corner sprite.
        Assert.Equal("Lpiece", SpriteOf("body"));
        Keys("right right right");
        Assert.Equal(new Vector2(220, 10), At("head"));
        // The animal is put on the tile above the head, and up is then blocked.
        GameObject.Find("animal").transform.position = new Vector3(220, 15, 0);
        Keys("up");
        Assert.Equal(new Vector2(220, 10), At("head"));
    }

    [Fact]
    public void Hugging_an_animal_that_did_not_want_it_costs_energy_on_a_grey_field() {
        EnterLevel1();
        // Three steps right and one down cost 4 energy before the penguin's hug starts.
        Keys("right right right down enter down enter");
        Assert.Equal("penguin", SpriteOf("animal"));
        Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 1), GameObject.Find("Background").GetComponent<SpriteRenderer>().color);
        // Left ends this hug with a loss message instead of a win.
        Keys("left");
        Assert.Equal("The penguin didn't want to be hugged!\n-15% Energy\n\n Press Escape to Exit.", TextOf("WinText"));
        Keys("esc");
        // 100 - 4 - 15 = 81.
        Assert.Equal("Energy: 81%", TextOf("Energy"));
    }

    [Fact]
    public void The_hug_is_lost_when_the_timer_runs_out_and_escape_gives_the_level_back() {
        EnterLevel1();
        Keys("down enter down enter");
        Assert.Equal("44", TextOf("Timer"));
        // 45 * 50 = 2250 frames outlast a timer that showed 44.
        Program.Frames(45 * 50);
        Assert.Equal("You did not hug the monkey!\n\nPress Esc to Exit!", TextOf("WinText"));
        Keys("left esc");
        Assert.Equal("level1", Scenes());
        // Only the single step down was charged: a timed loss costs no energy.
        Assert.Equal("Energy: 99%", TextOf("Energy"));
        Keys("enter down enter");
        // An animal that was not hugged can be tried again.
        Assert.Equal("level1, HugTestScene", Scenes());
    }
}
