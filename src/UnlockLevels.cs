/*
 * Keeps a static record of which of four levels are unlocked and shows it on a level-select
 * screen. Other code calls the static Unlock, which only sets a flag; the next Update of a live
 * instance then redraws the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockLevels : MonoBehaviour
{
    private SpriteRenderer[] animals;
    public GameObject[] levelStartColliders;
    private Text[] levelText = new Text[4];

    /// <summary>
    /// Static, so unlock progress survives scene reloads while the game runs; index 0, level 1,
    /// starts unlocked.
    /// </summary>
    private static bool[] unlocked = { true, false, false, false };

    private static bool updateAnimals = false;

    /// <summary>
    /// An index of 4 or more is ignored, so unlocking past the last level does nothing; negative
    /// indices are not checked.
    /// </summary>
    public static void Unlock(int ind)
    {
        if (ind < 4)
        {
            unlocked[ind] = true;
            updateAnimals = true;
        }
    }

    public void setupAnimals()
    {
        // Index i maps to the Level{i+1} text and Level{i+1}Animal sprite found in Start and to
        // levelStartColliders[i], which needs at least four entries.
        for (int i = 0; i < 4; i++)
        {
            if (unlocked[i])
            {
                levelText[i].text = "Level " + (i + 1).ToString();
                animals[i].color = Color.white;
                levelStartColliders[i].SetActive(true);

                Debug.Log("Level " + i.ToString());
            }
            else
            {
                levelText[i].text = "LOCKED";
                animals[i].color = Color.black;
                levelStartColliders[i].SetActive(false);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Scene objects are looked up by name, and setupAnimals has to run after these lookups, so
        // it is called last.
        animals = new SpriteRenderer[4];
        levelText[0] = GameObject.Find("Level1").GetComponent<Text>();
        levelText[1] = GameObject.Find("Level2").GetComponent<Text>();
        levelText[2] = GameObject.Find("Level3").GetComponent<Text>();
        levelText[3] = GameObject.Find("Level4").GetComponent<Text>();
        animals[0] = GameObject.Find("Level1Animal").GetComponent<SpriteRenderer>();
        animals[1] = GameObject.Find("Level2Animal").GetComponent<SpriteRenderer>();
        animals[2] = GameObject.Find("Level3Animal").GetComponent<SpriteRenderer>();
        animals[3] = GameObject.Find("Level4Animal").GetComponent<SpriteRenderer>();
        setupAnimals();
    }

    // Update is called once per frame
    void Update()
    {
        if (updateAnimals)
        {
            setupAnimals();
            updateAnimals = false;
        }
    }
}
