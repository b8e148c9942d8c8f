/*
 * Drives level 1 by keystrokes to check fruit: the PICK UP / EAT menu, picking up into the next
 * inventory slot, eating at once, and using slots with number keys. Each test starts on tile (1,
 * 1), then reads back scene objects, the snake's layer and its Animator's snakeColor integer.
 */
using UnityEngine;
using Xunit;

public class FruitTests : Play {
    [Fact]
    public void Picking_up_a_fruit_puts_it_in_the_next_slot_and_out_of_the_world() {
        EnterLevel1();
        Keys("right enter");
        Assert.Equal("PICK UP <--\nEAT", TextOf("text"));
        // While the menu is open, arrows move only the menu arrow, so the snake stays on (2, 1),
        // the apple's tile.
        Keys("right");
        Assert.Equal((2, 1), Tile(Snake()));

        Keys("down");
        Assert.Equal("PICK UP\nEAT <--", TextOf("text"));
        Keys("up enter");
        // Picking up removes both the menu and the apple from the scene.
        Assert.Null(GameObject.Find("text"));
        Assert.Null(GameObject.Find("apple"));
        Assert.Equal(new[] { "apple" }, Slots());
        Assert.Equal(new Color(1, 0, 0, 1), GameObject.Find("Slot1").GetComponent<UnityEngine.UI.Image>().color);
        // Holding a fruit sets layer 8, and the snake can walk again.
        Assert.Equal(8, Snake().layer);
        Keys("right");
        Assert.Equal((3, 1), Tile(Snake()));
    }

    [Fact]
    public void The_menu_arrow_waits_half_a_second_and_a_fruit_that_cannot_be_eaten_offers_only_pick_up() {
        EnterLevel1();
        Keys("right");
        // Enter is held one frame to open the menu, then down is held for ten frames.
        Input.Press(KeyCode.Return);
        Program.Frames(1);
        Input.Release(KeyCode.Return);
        Input.Press(KeyCode.DownArrow);
        Program.Frames(10);
        Input.Release(KeyCode.DownArrow);
        // The arrow has not moved, because the ten held frames come too soon after the menu
        // opened.
        Assert.Equal("PICK UP <--\nEAT", TextOf("text"));

        // Escape closes the menu, and the apple stays in the level.
        Keys("esc");
        Assert.Null(GameObject.Find("text"));
        Assert.Equal("level1", Scenes());
        Assert.NotNull(GameObject.Find("apple"));
        // This eats the apple, walks right to another fruit and presses down; that fruit's menu
        // has no EAT line, so the arrow stays on PICK UP.
        Keys("enter down enter right right right right right right enter down");
        Assert.Equal("PICK UP <--\n", TextOf("text"));
    }

    [Fact]
    public void Eating_a_fruit_hides_it_and_uses_it_at_once() {
        EnterLevel1();
        Keys("right enter down enter");
        Assert.Null(GameObject.Find("apple"));
        Assert.Empty(Slots());
        // Eating skips the slots and applies the fruit at once: layer 17, snakeColor 3.
        Assert.Equal(17, Snake().layer);
        Assert.Equal(3, Snake().GetComponent<Animator>().GetInteger("snakeColor"));
        Keys("down");
        // With that layer, stepping down from the apple's tile lands on (2, 0).
        Assert.Equal((2, 0), Tile(Snake()));
    }

    [Fact]
    public void Number_keys_use_a_slot_and_move_the_later_ones_up_but_not_inside_a_wall() {
        EnterLevel1();
        // Fills slot 1 with greenbean and slot 2 with apple, in pickup order.
        Keys("down enter enter enter enter up right enter enter");
        Assert.Equal(new[] { "greenbean", "apple" }, Slots());

        // Key 1 uses slot 1 (layer 13, snakeColor 2), and the apple moves up into slot 1.
        Keys("1");
        Assert.Equal(13, Snake().layer);
        Assert.Equal(2, Snake().GetComponent<Animator>().GetInteger("snakeColor"));
        Assert.Equal(new[] { "apple" }, Slots());
        // With only one slot left, key 2 does nothing.
        Keys("2");
        Assert.Equal(new[] { "apple" }, Slots());

        Keys("right right right right right");
        Assert.Equal((6, 1), Tile(Snake()));
        Keys("1 right");
        Assert.Equal(17, Snake().layer);
        Assert.Equal((7, 1), Tile(Snake()));
        Keys("right enter enter left");
        Assert.Equal(new[] { "blueberry" }, Slots());
        Assert.Equal((7, 1), Tile(Snake()));
        // On (7, 1), key 1 is refused: the layer stays 17 and the blueberry stays in its slot.
        Keys("1");
        Assert.Equal(17, Snake().layer);
        Assert.Equal(new[] { "blueberry" }, Slots());
        // One tile further right, the same key works: layer 12, snakeColor 1.
        Keys("right 1");
        Assert.Equal(12, Snake().layer);
        Assert.Equal(1, Snake().GetComponent<Animator>().GetInteger("snakeColor"));
    }
}
