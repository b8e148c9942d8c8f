/*
 * Moves an enemy one tile at a time within the bounds of the Background collider. Its sprite and
 * background tint are kept in static fields through SetEnemySprite and SetBackground, so they can
 * be set before this object exists and are applied in Start. Move picks a random open direction,
 * or calls Win on head when none is open.
 */
using UnityEngine;
public class HugEnemyMove : MonoBehaviour {
    private static Sprite enemySprite;
    private static int backgroundColor = 0;
    public static enterDialogue enemyObject;

    public SnakeMinigameMovement head;
    BoxCollider2D background;
    SpriteRenderer spriteBackground;

    private static Color defaultColor;
    private Vector3[] dirs = { Vector3.up, Vector3.down, Vector3.left, Vector3.right };
    private int tileSize = 5;

    // Start is called before the first frame update
    void Start() {
        background = GameObject.Find("Background").GetComponent<BoxCollider2D>();
        spriteBackground = GameObject.Find("Background").GetComponent<SpriteRenderer>();
        // Only the value 1 tints the background grey; any other value keeps the scene's own color.
        if (backgroundColor == 1) {
            spriteBackground.color = new Color(0.8f,0.8f,0.8f,1);
        } 
        GetComponent<SpriteRenderer>().sprite = enemySprite;

    }
    public static void SetBackground(int i) {
        backgroundColor = i;
    }
    // Update is called once per frame
    void Update() { 
      
    }

    public static void SetEnemySprite(Sprite sp) {
        enemySprite = sp;
    }
    public void Move() {
        bool[] dirsNoCollide = new bool[] { false, false, false, false };
        int count = 0;

        for (int x = 0; x < 4; x++) {
            dirsNoCollide[x] = noCollide(dirs[x]);
            if (dirsNoCollide[x]) {
                count++;
            }
        }
        if (count < 1) {
            head.Win();
            return;
        }
        // count never changes inside the loop, so the loop ends only through break, after a random
        // pick that is still open.
        while (count > 0) { 
            int randomInd = Random.Range(0, 4);
            if (dirsNoCollide[randomInd] && noCollide(dirs[randomInd])) {
                ExecuteMove(dirs[randomInd]);
                break;
            }
        }
    }

    private void ExecuteMove(Vector3 dir) {
        Rigidbody2D rb2D = GetComponent<Rigidbody2D>();
        rb2D.MovePosition(new Vector2(rb2D.position.x + dir.x * tileSize, rb2D.position.y + dir.y * tileSize));
    }

    private bool noCollide(Vector3 dir) {
        Rigidbody2D rb2D = GetComponent<Rigidbody2D>();
        // The mask leaves out layers 0, 8, 9, 14, 15 and 16, so colliders on those layers never
        // block a step.
        RaycastHit2D raycast = Physics2D.Raycast(rb2D.position, dir, tileSize,
                   ~(1 << 0 | 1 << 8 | 1 << 9 | 1 << 14 | 1 << 15 | 1 << 16));

        if (raycast.collider != null) {
            return false;
        }

        // A step is also refused when it lands outside Background; for example, from x 0 with
        // tileSize 5, moving right targets x 5.
        return background.bounds.Contains(new Vector2(rb2D.position.x + dir.x * tileSize, rb2D.position.y + dir.y * tileSize));


        

    }
}
