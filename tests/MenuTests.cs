/*
 * Checks the menus: a title click opens the level select, which shows only unlocked levels; its
 * snake walks between level tiles, and enter loads an unlocked level.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {
    [Fact]
    public void Title_click_loads_the_level_select() {
        Assert.Equal("title", Scenes());
        Keys("click");
        Assert.Equal("levelSelect", Scenes());
    }

    [Fact]
    public void Level_select_shows_only_unlocked_levels() {
        Keys("click");
        Assert.Equal("Level 1", TextOf("Level1"));
        Assert.Equal(Color.white, GameObject.Find("Level1Animal").GetComponent<SpriteRenderer>().color);
        Assert.NotNull(GameObject.Find("Level1Tile"));
        // Each locked level shows LOCKED, a black animal, and no tile object.
        for (int level = 2; level <= 4; level++) {
            Assert.Equal("LOCKED", TextOf("Level" + level));
            Assert.Equal(Color.black, GameObject.Find("Level" + level + "Animal").GetComponent<SpriteRenderer>().color);
            Assert.Null(GameObject.Find("Level" + level + "Tile"));
        }

        // Unlock takes a zero-based index, so 1 opens the second level once a frame has passed.
        UnlockLevels.Unlock(1);
        Program.Frames(1);
        Assert.Equal("Level 2", TextOf("Level2"));
        Assert.Equal(Color.white, GameObject.Find("Level2Animal").GetComponent<SpriteRenderer>().color);
        Assert.NotNull(GameObject.Find("Level2Tile"));

        // Unlock(4) opens none of the four levels.
        UnlockLevels.Unlock(4);
        Program.Frames(1);
        Assert.Equal(new[] { "Level 1", "Level 2", "LOCKED", "LOCKED" }, new[] { TextOf("Level1"), TextOf("Level2"), TextOf("Level3"), TextOf("Level4") });
    }

    [Fact]
    public void Menu_snake_walks_one_tile_over_the_following_frames() {
        Keys("click");
        GameObject snake = GameObject.Find("snake");
        // A single frame of pressing right starts a walk that continues over later frames.
        Input.Press(KeyCode.RightArrow);
        Program.Frames(1);
        Input.Release(KeyCode.RightArrow);
        Program.Frames(5);
        // Five frames later the snake is between tiles, strictly between x 0 and 3.
        Assert.InRange(snake.transform.position.x, 0.1f, 2.9f);
        Program.Frames(44);
        // After 50 frames it rests on x 3, flipped to face right.
        Assert.Equal(3, snake.transform.position.x, 3);
        Assert.True(snake.GetComponent<SpriteRenderer>().flipX);

        Keys("left");
        Assert.Equal(0, snake.transform.position.x, 3);
        Assert.False(snake.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void Enter_on_an_unlocked_tile_loads_its_level_and_a_locked_tile_does_nothing() {
        // The second right stands on level 2's locked tile, where enter does nothing; one step
        // left is level 1's tile.
        Keys("click right right enter");
        Assert.Equal("levelSelect", Scenes());
        Keys("left enter");
        Assert.Equal("level1", Scenes());
    }
}
