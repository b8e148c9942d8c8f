/*
 * Offers a world item to the player standing in its trigger. Pressing Return freezes movement and
 * opens a PICK UP/EAT menu, whose label text holds the current choice. Arrow changes are ignored
 * for half a second after opening. Picking up adds this object to the inventory and eating calls
 * useItem.ActivateItem; both hide the in-world item and restore movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class pickup : MonoBehaviour {

    public GameObject player;
    public GameObject text;
    public GameObject textBox;
    public GameObject textBoxOutline;
    public GameObject uiItem;
    public GameObject inWorldItem;
    /// <summary>
    /// Seconds after the menu opens before Up/Down may move the cursor; Escape and Return are not
    /// delayed.
    /// </summary>
    private float timeToWait = 0.5f;


    //Whether the pickup can also be eaten, not only picked up
    public bool canEat = true;

    private bool adjacentToItem;
    private bool textInteraction;
    private float timeWaited;
    // Start is called before the first frame update
    void Start() {
        adjacentToItem = false;
        textInteraction = false;
        text.SetActive(false);
        textBox.SetActive(false);
        textBoxOutline.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        if (textInteraction) {
            timeWaited += Time.deltaTime;
            // The arrow branches compare exact labels, so the pick-up-only menu never changes.
            if(timeWaited > timeToWait && Input.GetAxis("Vertical") > 0 && text.GetComponent<Text>().text == "PICK UP\nEAT <--") {

                text.GetComponent<Text>().text = "PICK UP <--\nEAT";

            } else if (timeWaited > timeToWait && Input.GetAxis("Vertical") < 0 && text.GetComponent<Text>().text == "PICK UP <--\nEAT") {

                text.GetComponent<Text>().text = "PICK UP\nEAT <--";

            }else if (Input.GetKey(KeyCode.Escape)) {

                // GetKey, not GetKeyDown, so a held Escape also closes the menu.
                text.SetActive(false);
                textBox.SetActive(false);
                textBoxOutline.SetActive(false);
                textInteraction = false;
                text.GetComponent<Text>().text = "PICK UP <--\nEAT";
                resumeMovement();

            } else if (Input.GetKeyDown(KeyCode.Return) && text.activeSelf){
                // Covers both the two-option label and the pick-up-only label used when canEat is
                // false.
                if(text.GetComponent<Text>().text == "PICK UP <--\nEAT" || text.GetComponent<Text>().text == "PICK UP <--\n"){

                    text.SetActive(false);
                    textBox.SetActive(false);
                    textBoxOutline.SetActive(false);
                    textInteraction = false;

                    resumeMovement();

                    // Adds this pickup's own object to the inventory, not uiItem.
                    GameObject.Find("Inventory").GetComponent<Inventory>().addItem(gameObject);
                    inWorldItem.SetActive(false);

                }
                else if (Input.GetKeyDown(KeyCode.Return) && text.activeSelf && text.GetComponent<Text>().text == "PICK UP\nEAT <--"){

                    text.SetActive(false);
                    textBox.SetActive(false);
                    textBoxOutline.SetActive(false);
                    textInteraction = false;

                    resumeMovement();
                    inWorldItem.SetActive(false);

                    // Requires a useItem component on the same object.
                    GetComponent<useItem>().ActivateItem();

                }
            } 
        } else if (adjacentToItem && Input.GetKeyDown(KeyCode.Return)) {
            text.SetActive(true);
            textBox.SetActive(true);
            textBoxOutline.SetActive(true);

            suspendMovement();
            textInteraction = true; //Let the player interact using arrows
            // Resets the delay so each opening waits timeToWait again.
            timeWaited = 0;
            if (canEat) {

                text.GetComponent<Text>().text = "PICK UP <--\nEAT";
            } else {
                text.GetComponent<Text>().text = "PICK UP <--\n";

            }
        }
    }


    public void OnTriggerEnter2D(Collider2D collision) {

        // Any collider in the trigger counts as adjacent, not only the player.
        adjacentToItem = true;
    }

    public void OnTriggerExit2D(Collider2D collision) {

        adjacentToItem = false;
    }


    private void suspendMovement() {

        player.GetComponent<tileMovement>().canMove = false;
    }
    private void resumeMovement() {
        player.GetComponent<tileMovement>().canMove = true;
    }
}
