using UnityEngine;

public class ChangeColor : MonoBehaviour {
    private Renderer rend;
    [SerializeField] private Color goalColor = Color.white;

    /// <summary>
    /// Call only after Start has run, because rend is assigned there.
    /// </summary>
    public void setColor(Color c) {
        
        rend.material.color = c;
    }

    // Start is called before the first frame update
    void Start() {
        rend = GetComponent<Renderer>();
        rend.material.color = goalColor;
    }

}
