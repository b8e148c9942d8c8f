using UnityEngine;
using UnityEngine.SceneManagement;

public class levelColliderScript : MonoBehaviour {
    public string levelName;
    private bool onLevelTile = false;
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Any collider in the trigger arms the tile. Return then replaces all loaded scenes with
        // levelName.
        if(onLevelTile && Input.GetKeyDown(KeyCode.Return)) {
            SceneManager.LoadScene(levelName, LoadSceneMode.Single);
        }
    }
    public void OnTriggerEnter2D(Collider2D collision) {

        onLevelTile = true;
    }

    public void OnTriggerExit2D(Collider2D collision) {
        onLevelTile = false;
    }
}
