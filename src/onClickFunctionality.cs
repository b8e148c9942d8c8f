using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class onClickFunctionality : MonoBehaviour {
    public Button startGameButton;
    // Start is called before the first frame update
    void Start() {
        // Added once in Start; Single mode replaces every loaded scene with levelSelect.
        startGameButton.onClick.AddListener(startGameFunction);
    }

    // Update is called once per frame
    void Update() {
        
    }

    public void startGameFunction() {
        SceneManager.LoadScene("levelSelect",  LoadSceneMode.Single);
    }
}
