using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the level once every dialogue checker reports a win.
/// </summary>
public class winCheck : MonoBehaviour
{

    public enterDialogue[] checker;
    public GameObject levelWinText;
    public int levelID;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // An empty checker array counts as won at once.
        for (int i = 0; i < checker.Length; i++)
        {
            if (checker[i].win == false)
            {
                return;
            }
        }

        levelWon();
    }


    void levelWon()
    {
        levelWinText.SetActive(true);
        // levelID is zero-based as an index into UnlockLevels, so this unlocks the following
        // level. It runs every frame after winning.
        UnlockLevels.Unlock(levelID+1);
        GameObject.Find("snake player").GetComponent<tileMovement>().won = true;


    }

}
