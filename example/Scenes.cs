// The start's scenes, in build order: each creates the objects and components that the scripts look up, are
// handed or need to run, with the public fields the editor would set. Sprites are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// The animal drawn above each level tile on the select screen, index i for level i + 1.
    /// </summary>
    static readonly string[] levelAnimals = { "monkey", "penguin", "monkey", "penguin" };

    public static void Register() {
        // The red snake (layer 17) passes red walls (layer 16); everything else collides.
        Physics2D.IgnoreLayerCollision(17, 16);
        SceneManager.AddScene("title", title);
        SceneManager.AddScene("levelSelect", levelSelect);
        // Build indexes follow the order of the AddScene calls: title 0, levelSelect 1, level1 to
        // level4 get 2 to 5, and HugTestScene 6.
        for (int i = 0; i < 4; i++) {
            // The lambda takes a copy because every pass of the for loop shares one i, which is 4
            // once the loop ends.
            int levelID = i;
            SceneManager.AddScene("level" + (i + 1), () => level(levelID));
        }
        SceneManager.AddScene("HugTestScene", hugTestScene);
    }

    static void title() {
        label("Title", "SNAKE");
        Text start = label("Start", "Start");
        // The button sits on the Start label's object, which is the object Program's "click" finds
        // by name and invokes.
        new GameObject("Menu").AddComponent<onClickFunctionality>().startGameButton = start.gameObject.AddComponent<Button>();
    }

    // The menu snake steps three units; the level tiles lie in a row to its right.
    static void levelSelect() {
        // The four level tiles stand at x 3, 6, 9 and 12, so x 7.5 is the middle of the row.
        place("Main Camera", 7.5f, 3).AddComponent<Camera>();
        GameObject snake = place("snake", 0, 0);
        snake.AddComponent<tileMovementMenu>();
        snake.AddComponent<Rigidbody2D>();
        snake.AddComponent<Animator>();
        show(snake, "snake");
        box(snake, 2);
        UnlockLevels unlockLevels = new GameObject("Levels").AddComponent<UnlockLevels>();
        unlockLevels.levelStartColliders = new GameObject[4];
        for (int i = 0; i < 4; i++) {
            label("Level" + (i + 1), "");
            show(place("Level" + (i + 1) + "Animal", 3 * (i + 1), 3), levelAnimals[i]);
            GameObject tile = place("Level" + (i + 1) + "Tile", 3 * (i + 1), 0);
            tile.AddComponent<levelColliderScript>().levelName = "level" + (i + 1);
            show(tile, "level tile");
            // Both boxes are 2 wide. With the snake at x 0, its box spans -1 to 1 and misses the
            // first tile's 2 to 4, but one step onto x 3 overlaps it.
            box(tile, 2, true);
            unlockLevels.levelStartColliders[i] = tile;
        }
    }

    // Four units to a tile: floor x 0 to 10, y 0 to 2, walled round, with a red wall across x 7 and the animals
    // standing in the wall below the floor. Fruit and animals reach the tiles beside them.
    static void level(int levelID) {
        // World (20, 4) is tile (5, 1), the middle of the walled area from tile -1 to 11 by -1 to
        // 3. A size of 12 shows y -8 to 16, which takes in the walls' -6 to 14.
        place("Main Camera", 20, 4).AddComponent<Camera>().orthographicSize = 12;
        for (int x = -1; x <= 11; x++) {
            for (int y = -1; y <= 3; y++) {
                if (x == 7 && y >= 0 && y <= 2) {
                    show(box(tile("red wall", x, y, 16), 4).gameObject, "red wall");
                } else if (x < 0 || x > 10 || y < 0 || y > 2) {
                    // Outer walls get a collider but no SpriteRenderer, so Show lists none of
                    // them.
                    box(tile("wall", x, y, 0), 4);
                }
            }
        }

        // Tile (1, 1) is world (4, 4); the snake goes on layer 8.
        GameObject player = tile("snake player", 1, 1, 8);
        tileMovement movement = player.AddComponent<tileMovement>();
        movement.remainingEnergyMeter = label("Energy", "Energy: 100%");
        // Made inactive, so Find and FindObjectsOfType skip it while it stays so.
        movement.levelFailedText = label("LevelFailed", "Out of energy! Space restarts the level.", false).gameObject;
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        show(player, "snake");
        box(player, 4);

        // Named Inventory because Show finds it by that name. Its four slots start inactive with
        // no sprite, and Show lists only active slots.
        Inventory inventory = new GameObject("Inventory").AddComponent<Inventory>();
        inventory.inventoryObj = new GameObject[4];
        inventory.images = new GameObject[4];
        for (int i = 0; i < 4; i++) {
            inventory.images[i] = new GameObject("Slot" + (i + 1));
            inventory.images[i].AddComponent<Image>();
            inventory.images[i].SetActive(false);
        }

        // One shared text, box and outline are handed to every pickup and animal below. The text
        // starts active, showing "TALK <--\nHUG".
        GameObject text = label("text", "TALK <--\nHUG").gameObject;
        GameObject textBox = new GameObject("textBox");
        GameObject textBoxOutline = new GameObject("textBoxOutline");

        // Gives an object a sprite named after it in the given tint, and a useItem holding the
        // player and the item's name.
        useItem item(GameObject itemObject, string itemString, Color color) {
            SpriteRenderer sprite = show(itemObject, itemObject.name);
            sprite.color = color;
            useItem use = itemObject.AddComponent<useItem>();
            use.player = player;
            use.itemString = itemString;
            return use;
        }
        void fruit(string name, int x, int y, int layer, string itemString, Color color, bool canEat) {
            GameObject fruitObject = tile(name, x, y, layer);
            pickup pick = fruitObject.AddComponent<pickup>();
            pick.player = player;
            pick.text = text;
            pick.textBox = textBox;
            pick.textBoxOutline = textBoxOutline;
            pick.inWorldItem = fruitObject;
            pick.canEat = canEat;
            item(fruitObject, itemString, color);
            // A trigger of 12 reaches 6 each way and the snake's box of 4 reaches 2, so the two
            // overlap while their centres are under 8 apart on both axes. That means neighbouring
            // tiles 4 apart count, diagonals included, while tiles 8 apart do not.
            box(fruitObject, 12, true);
        }
        fruit("apple", 3, 2, 17, "APPLE", new Color(1, 0, 0, 1), true);
        // Tile (9, 1) lies past the red wall at x 7.
        fruit("blueberry", 9, 1, 12, "BLUEBERRY", new Color(0, 0, 1, 1), false);

        enterDialogue animal(string name, int x, params string[] dialogue) {
            GameObject animalObject = tile(name, x, -1, 0);
            enterDialogue talk = animalObject.AddComponent<enterDialogue>();
            talk.text = text;
            talk.textBox = textBox;
            talk.textBoxOutline = textBoxOutline;
            talk.player = player;
            talk.dialogue = dialogue;
            talk.animalName = name;
            show(animalObject, name);
            box(animalObject, 12, true);
            return talk;
        }
        // The monkey at tile (1, -1) is 8 units below the snake's start, just out of reach, so the
        // snake must first step down to (1, 0).
        enterDialogue monkey = animal("monkey", 1, "Hello, little snake!", "Take this green bean for the road.");
        monkey.giveItem = true;
        monkey.itemToGive = new GameObject("greenbean");
        // Inactive, so neither Find nor Show sees it at the start.
        monkey.itemToGive.SetActive(false);
        item(monkey.itemToGive, "GREENBEAN", new Color(0, 1, 0, 1));

        enterDialogue penguin = animal("penguin", 5, "I lost my blueberry behind the red wall.", "Could you bring it back to me?");
        penguin.wantsAHug = false;
        penguin.secondaryDialogue = true;
        penguin.itemLookingFor = "BLUEBERRY";
        penguin.dialogue2 = new[] { "My blueberry! Thank you, snake!" };
        penguin.changeSpritePostItem = new Sprite { name = "happy penguin" };

        winCheck check = new GameObject("winCheck").AddComponent<winCheck>();
        // Only the penguin is listed in checker.
        check.checker = new[] { penguin };
        check.levelWinText = label("LevelWin", "Level complete! Esc returns to the level select.", false).gameObject;
        // Zero-based: level1 passes 0 and level4 passes 3.
        check.levelID = levelID;
    }

    // Five units to a tile, far from the level's tiles: a 5 by 5 field with the animal in its corner and the snake
    // bent round it, so that the head's first move left traps it.
    static void hugTestScene() {
        GameObject background = place("Background", 210, 10);
        // Cells run from x 200 to 220 and y 0 to 20. This 25-unit box centred at (210, 10) spans
        // 197.5 to 222.5 and -2.5 to 22.5, which takes them all in.
        background.AddComponent<BoxCollider2D>().size = new Vector2(25, 25);
        show(background, "background");
        // Head at world (205, 5), body at (205, 0) and tail at (210, 0), all on layer 10. The
        // animal below goes to (200, 0) on layer 9.
        GameObject[] parts = { cell("head", 1, 1, 10), cell("body", 1, 0, 10), cell("tail", 2, 0, 10) };
        SnakeMinigameMovement snake = parts[0].AddComponent<SnakeMinigameMovement>();
        snake.snakeBody = parts;
        // Bodies are kept in the same order as parts, head first.
        snake.snakeBodyParts = parts.Select(part => part.GetComponent<Rigidbody2D>()).ToArray();
        snake.timerText = label("Timer", "45");
        snake.winText = label("WinText", "", false).gameObject;
        snake.head = new Sprite { name = "head" };
        snake.tail = new Sprite { name = "tail" };
        snake.Lpiece = new Sprite { name = "Lpiece" };
        snake.straight = new Sprite { name = "straight" };
        parts[0].GetComponent<SpriteRenderer>().sprite = snake.head;
        parts[1].GetComponent<SpriteRenderer>().sprite = snake.Lpiece;
        parts[2].GetComponent<SpriteRenderer>().sprite = snake.tail;
        snake.enemy = cell("animal", 0, 0, 9).AddComponent<HugEnemyMove>();
        snake.enemy.head = snake;
    }

    static GameObject place(string name, float x, float y, int layer = 0) {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0);
        placed.layer = layer;
        return placed;
    }

    static GameObject tile(string name, int x, int y, int layer) {
        // Four units a tile: tile (3, 2) is world (12, 8).
        return place(name, 4 * x, 4 * y, layer);
    }

    /// <summary>
    /// Five units a cell, counted from x 200. Each cell has a body and a solid box of 4, so
    /// neighbouring boxes keep a 1-unit gap.
    /// </summary>
    static GameObject cell(string name, int x, int y, int layer) {
        GameObject part = place(name, 200 + 5 * x, 5 * y, layer);
        part.AddComponent<Rigidbody2D>();
        part.AddComponent<SpriteRenderer>();
        box(part, 4);
        return part;
    }

    static SpriteRenderer show(GameObject shown, string sprite) {
        SpriteRenderer renderer = shown.AddComponent<SpriteRenderer>();
        // A blank sprite carrying the given name, which is what Show prints.
        renderer.sprite = new Sprite { name = sprite };
        return renderer;
    }

    static BoxCollider2D box(GameObject boxed, float size, bool isTrigger = false) {
        BoxCollider2D collider = boxed.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(size, size);
        collider.isTrigger = isTrigger;
        return collider;
    }

    static Text label(string name, string text, bool active = true) {
        Text written = new GameObject(name).AddComponent<Text>();
        written.text = text;
        // An inactive label is skipped by Find and FindObjectsOfType, and so by Show, until it is
        // activated.
        written.gameObject.SetActive(active);
        return written;
    }
}
