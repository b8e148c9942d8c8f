/*
 * Checks level 1 rules: each step costs one energy point, walls block for free, spending the last
 * point fails the level until space restarts it, added energy is capped at 100, and ChangeColor
 * recolours a renderer's material.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play {
    [Fact]
    public void Level_snake_steps_one_tile_for_one_energy_and_a_wall_stops_it_for_nothing() {
        EnterLevel1();
        Keys("up");
        // Up moves the snake from (1, 1) to (1, 2).
        Assert.Equal((1, 2), Tile(Snake()));
        Assert.Equal("Energy: 99%", TextOf("Energy"));
        Vector3 onScreen = Camera.main.WorldToScreenPoint(Snake().transform.position);
        // The energy label follows the snake, 50 pixels above its screen point.
        Assert.Equal(onScreen.y + 50, GameObject.Find("Energy").transform.position.y);
        Assert.Equal(onScreen.x, GameObject.Find("Energy").transform.position.x);

        Keys("up");
        // A second up is blocked, and a blocked step costs nothing.
        Assert.Equal((1, 2), Tile(Snake()));
        Assert.Equal("Energy: 99%", TextOf("Energy"));
    }

    [Fact]
    public void Spending_the_last_energy_point_fails_the_level_and_space_restarts_it() {
        EnterLevel1();
        // 99 alternating steps leave exactly 1%.
        for (int step = 0; step < 99; step++) {
            Keys(step % 2 == 0 ? "right" : "left");
        }
        Assert.Equal("Energy: 1%", TextOf("Energy"));
        Assert.Null(GameObject.Find("LevelFailed"));

        Keys("left");
        // The 100th step uses the last point and shows LevelFailed.
        Assert.NotNull(GameObject.Find("LevelFailed"));
        var failedAt = Tile(Snake());
        Keys("right esc");
        // Once the level has failed, arrows and escape are ignored.
        Assert.Equal(failedAt, Tile(Snake()));
        Assert.Equal("level1", Scenes());

        Keys("space");
        // Space restores full energy, removes LevelFailed and returns the snake to (1, 1).
        Assert.Equal("Energy: 100%", TextOf("Energy"));
        Assert.Null(GameObject.Find("LevelFailed"));
        Assert.Equal((1, 1), Tile(Snake()));
        Keys("esc");
        Assert.Equal("levelSelect", Scenes());

        // At 100 frames a second, escape goes down on a frame with no physics step.
        Keys("right enter");
        Input.Press(KeyCode.Escape);
        Engine.Frame(0.01f);
        Input.Release(KeyCode.Escape);
        Program.Frames(49);
        Assert.Equal("levelSelect", Scenes());
    }

    [Fact]
    public void Added_energy_comes_at_the_next_physics_step_and_stops_at_100() {
        EnterLevel1();
        Keys("up left");
        // The point is not shown at once; it arrives on the next physics step.
        tileMovement.AddEnergyPoints(1);
        Assert.Equal("Energy: 98%", TextOf("Energy"));
        Program.Frames(1);
        Assert.Equal("Energy: 99%", TextOf("Energy"));
        // 99 + 15 is capped at 100.
        tileMovement.AddEnergyPoints(15);
        Program.Frames(1);
        Assert.Equal("Energy: 100%", TextOf("Energy"));
    }

    [Fact]
    public void ChangeColor_takes_its_goal_colour_at_start_and_recolours_on_call() {
        GameObject painted = new GameObject("painted");
        Renderer renderer = painted.AddComponent<SpriteRenderer>();
        ChangeColor changeColor = painted.AddComponent<ChangeColor>();
        renderer.material.color = Color.black;
        // After one frame, Start has replaced the black with white.
        Program.Frames(1);
        Assert.Equal(Color.white, renderer.material.color);
        changeColor.setColor(new Color(1, 0, 0, 1));
        // setColor recolours at once, without waiting for a frame.
        Assert.Equal(new Color(1, 0, 0, 1), renderer.material.color);
    }
}
