/*
 * ActivateItem turns the item name into a change on the player. It sets the Animator's snakeColor
 * integer and moves the player to a matching physics layer; an unknown name returns false and
 * changes nothing.
 */
using UnityEngine;

public class useItem : MonoBehaviour
{

    public GameObject player;

    public GameObject uiApple;

    public string itemString = "APPLE";




    // Start is called before the first frame update

    void Start()
    {

    }


    public bool ActivateItem()
    {
        // The comparison is case-sensitive, so only the exact uppercase names match.
        if (itemString == "APPLE")
        {
            player.GetComponent<Animator>().SetInteger("snakeColor", 3);
            player.layer = 17;
        }
        else if (itemString == "BLUEBERRY")
        {
            player.GetComponent<Animator>().SetInteger("snakeColor", 1);
            player.layer = 12;
        }
        else if (itemString == "GREENBEAN")
        {
            player.GetComponent<Animator>().SetInteger("snakeColor", 2);
            player.layer = 13;
        }
        else
        {
            return false;
        }

        return true;
    }



    // Update is called once per frame
    void Update()
    {

    }
}
