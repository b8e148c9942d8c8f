/*
 * Lets an NPC be talked to or hugged when the player stands in its trigger and presses Return. The
 * player's movement is frozen and a two-line TALK/HUG menu opens. The menu's current label is the
 * state, so each Update branch matches an exact string, and branch order decides which match wins.
 * HUG passes sprite, background, consent and name to the minigame classes through statics and
 * loads the minigame additively. TALK steps through dialogue, or item-gated dialogue2, then closes
 * the menu and restores movement.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class enterDialogue : MonoBehaviour {
    public GameObject text;
    public GameObject textBox;
    public GameObject textBoxOutline;
    public GameObject player;

    public string[] dialogue;
    public bool giveItem = false;
    /// <summary>
    /// Set by SnakeMinigameMovement.Win through HugEnemyMove.enemyObject, after which HUG only
    /// shows alreadyHuggedStr.
    /// </summary>
    public bool beenHugged = false;
    public GameObject itemToGive = null;

    public bool wantsAHug = true;
    public string animalName = "monkey";


    //Potentially a level has two dialogues with different animals (sprites will change)
    //That are needed to be done to win
    public bool secondaryDialogue = false;
    /// <summary>
    /// Once the item has been taken, this lets later TALK presses go straight to dialogue2 without
    /// asking the inventory again.
    /// </summary>
    private bool reachedSecond = false;
    public string[] dialogue2;
    public string itemLookingFor = null;
    public Sprite changeSpritePostItem = null;
    public bool win = false;

    public int hugType = 0; //Type of hug, whether animal wants it or not and the type of background detail
    private float runtime = 0;
    private float lastUpdateTime = 0;

    private bool textInteraction = false;
    private bool adjacentToCharacter = false;



    private static string alreadyHuggedStr = "You already hugged this animal!";
 
    // Start is called before the first frame update
    void Start() {
        runtime = 0;
        lastUpdateTime = 0;
        text.SetActive(false);
        textBox.SetActive(false);
        textBoxOutline.SetActive(false);
        textInteraction = false;
        adjacentToCharacter = false;
      
        

    }

    // Update is called once per frame
    void Update() {
        lastUpdateTime = runtime;

        if (textInteraction) {
         
            // Up and Down only swap the arrow between the two menu labels; other texts, such as
            // dialogue lines, are left alone.
            if (Input.GetAxis("Vertical") > 0 && text.GetComponent<Text>().text == "TALK\nHUG <--") {

                text.GetComponent<Text>().text = "TALK <--\nHUG";

            }else if(Input.GetAxis("Vertical") < 0 && text.GetComponent<Text>().text == "TALK <--\nHUG"){

                text.GetComponent<Text>().text = "TALK\nHUG <--";

            } else if (Input.GetKeyDown(KeyCode.Escape)) {
                text.SetActive(false);
                textBox.SetActive(false);
                textBoxOutline.SetActive(false);
                textInteraction = false;
                text.GetComponent<Text>().text = "TALK <--\nHUG";
                resumeMovement();
            } else if(Input.GetKeyDown(KeyCode.Return) && text.activeSelf && text.GetComponent<Text>().text == "TALK\nHUG <--") {
                // Hides this menu but leaves textInteraction set and movement suspended while the
                // minigame runs on top.
                if (!beenHugged) {
                    text.SetActive(false);
                    textBox.SetActive(false);
                    textBoxOutline.SetActive(false);

                  
                    HugEnemyMove.SetEnemySprite(GetComponent<SpriteRenderer>().sprite);
                    // Registers this NPC so the minigame can mark it as hugged on a win.
                    HugEnemyMove.enemyObject = this;
                    // Only the name "penguin" selects background 1; every other animal uses 0.
                    if(animalName == "penguin") {
                        HugEnemyMove.SetBackground(1);
                    } else {
                        HugEnemyMove.SetBackground(0);
                    }
                    SnakeMinigameMovement.SetWantsToBeHugged(wantsAHug);
                    SnakeMinigameMovement.SetAnimalName(animalName);
                    SceneManager.LoadScene("HugTestScene", LoadSceneMode.Additive);
                } else {
                    // The next Return on this message closes the menu through the following
                    // branch.
                    text.GetComponent<Text>().text = alreadyHuggedStr;
                }
                
            } else if (Input.GetKeyDown(KeyCode.Return) && text.activeSelf && text.GetComponent<Text>().text == alreadyHuggedStr) {
                text.SetActive(false);
                textBox.SetActive(false);
                textBoxOutline.SetActive(false);
                textInteraction = false;
                text.GetComponent<Text>().text = "TALK <--\nHUG";
                resumeMovement();
            } else if(Input.GetKeyDown(KeyCode.Return) && text.activeSelf && text.GetComponent<Text>().text == "TALK <--\nHUG" && secondaryDialogue
                      && (reachedSecond || GameObject.Find("Inventory").GetComponent<Inventory>().takeItem(itemLookingFor))) {

                // Checked before the plain TALK branch, so an NPC with secondaryDialogue shows
                // dialogue2 once the item is handed over. Short-circuiting calls takeItem only
                // while reachedSecond is false; if it fails, the press falls through to the normal
                // dialogue.
                reachedSecond = true;
                GetComponent<SpriteRenderer>().sprite = changeSpritePostItem;
                text.GetComponent<Text>().text = dialogue2[0];

            } else if(Input.GetKeyDown(KeyCode.Return) && text.activeSelf && secondaryDialogue && text.GetComponent<Text>().text == dialogue2[0]) {
                // Finishing dialogue2 sets win, closes the menu and unfreezes the player.
                text.SetActive(false);
                textBox.SetActive(false);
                textBoxOutline.SetActive(false);
                textInteraction = false;
                text.GetComponent<Text>().text = "TALK <--\nHUG";
                win = true;
                resumeMovement();


            } else if (Input.GetKeyDown(KeyCode.Return) && text.activeSelf && text.GetComponent<Text>().text == "TALK <--\nHUG") {


                // Needs at least two dialogue lines; each Return advances one line by matching the
                // text currently shown.
                text.GetComponent<Text>().text = dialogue[0];

             } else if (Input.GetKeyDown(KeyCode.Return) && text.activeSelf && text.GetComponent<Text>().text == dialogue[0]) {
                text.GetComponent<Text>().text = dialogue[1];

            } else if (Input.GetKeyDown(KeyCode.Return) && text.activeSelf && text.GetComponent<Text>().text == dialogue[1]) {
                // After the last line, itemToGive is added to the inventory when giveItem is set.
                if (giveItem) {

                    GameObject.Find("Inventory").GetComponent<Inventory>().addItem(itemToGive);

                }
                text.SetActive(false);
                textBox.SetActive(false);
                textBoxOutline.SetActive(false);
                textInteraction = false;
                text.GetComponent<Text>().text = "TALK <--\nHUG";
                resumeMovement();
            }
        } else if (adjacentToCharacter && Input.GetKeyDown(KeyCode.Return)) {
            // The Return press that opens the menu sets textInteraction only after the branches
            // above, so it cannot also select an option in the same frame.
            text.SetActive(true);
            textBox.SetActive(true);
            textBoxOutline.SetActive(true);
            text.GetComponent<Text>().text = "TALK <--\nHUG";
            suspendMovement();
            textInteraction = true;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision) {
       
         // Any collider entering or leaving the trigger toggles adjacency.
         adjacentToCharacter = true;
    }

    public void OnTriggerExit2D(Collider2D collision) {

        adjacentToCharacter = false;
    }


    private void suspendMovement() {
       // Both helpers expect the player object to carry a tileMovement component.
       player.GetComponent<tileMovement>().canMove = false;
    }
    private void resumeMovement() {
        player.GetComponent<tileMovement>().canMove = true;
    }
}
