/*
 * Keeps picked-up items in the order they were added, in arrays sized in the Editor, and shows
 * each slot through the matching UI image. addItem appends at currentCount, remove shifts later
 * slots down, and takeItem removes the first item whose itemString matches. Update lets keys 1 to
 * 4 use slots 0 to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour {

    public GameObject[] inventoryObj; //Doesn't need to be exposed in Editor but is easier to see
    public GameObject[] images; //Needs to be exposed in Editor
    /// <summary>
    /// Number of filled slots; slots at currentCount and above are unused and their images hidden.
    /// </summary>
    private int currentCount = 0;
    private tileMovement player;

    // Start is called before the first frame update
    void Start() {
        player = GameObject.Find("snake player").GetComponent<tileMovement>();
    }


    public void addItem(GameObject item) {
      

        inventoryObj[currentCount] = item;

        images[currentCount].GetComponent<Image>().sprite = item.GetComponent<SpriteRenderer>().sprite;
      
        images[currentCount].GetComponent<Image>().color = item.GetComponent<SpriteRenderer>().color;

        images[currentCount].SetActive(true);


        

        currentCount++;

    }

    public bool takeItem(string itemS) {
        for (int i = 0; i < currentCount; i++) {

            if (inventoryObj[i].GetComponent<useItem>().itemString == itemS) {
                remove(i);
                return true;
            }


        }

        return false;
    }

    public void remove(int useI) {

        // Shifts each later slot down by one; for example, remove(1) with three items copies slot
        // 2 into slot 1, hides image 2 and leaves two items.
        for (int i = useI; i < currentCount - 1; i++) {

            images[i].GetComponent<Image>().sprite = inventoryObj[i + 1].GetComponent<SpriteRenderer>().sprite;

            images[i].GetComponent<Image>().color = images[i + 1].GetComponent<Image>().color;

            inventoryObj[i] = inventoryObj[i + 1];

        }

        images[currentCount - 1].SetActive(false);
        currentCount--;

    }

    // Update is called once per frame
    void Update() {
        //Uses item on key presses

        if (player.canMove && !player.standingOnCollider()) {

            bool pressed = false;
            int num = 0;
            if (Input.GetKeyDown(KeyCode.Alpha1)) {
                pressed = true;
                num = 0;
            } else  if (Input.GetKeyDown(KeyCode.Alpha2)) {
                pressed = true;
                num = 1;
            } else  if (Input.GetKeyDown(KeyCode.Alpha3)) {
                pressed = true;
                num = 2;
            } else  if (Input.GetKeyDown(KeyCode.Alpha4)) {
                pressed = true;
                num = 3;
            }

            // The item is removed only when a slot at that index is filled and ActivateItem
            // returns true.
            if (pressed && currentCount > num && inventoryObj[num].GetComponent<useItem>().ActivateItem()) {
                remove(num);
            }
        }
    }
}
