/*
 * Runs the snake-style hug minigame: every 0.4 seconds of fixed-step time, one arrow input moves
 * the head a tile, the body follows, and the enemy takes its step on the next gated tick. A
 * 45-second countdown calls Lost when it runs out. Win is called from outside and applies the
 * energy reward or penalty once. Consent and the animal name are static so enterDialogue can set
 * them before it loads this scene additively. After either outcome, Escape unloads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SnakeMinigameMovement : MonoBehaviour {
    /// <summary>
    /// Grid step in world units; every move, the collision raycast length and the bounds probe use
    /// it, so tiles must be this far apart.
    /// </summary>
    private int tileSize = 5;
    /// <summary>
    /// Read by Win to choose the message and the sign of the energy change; SetWantsToBeHugged
    /// writes it before the scene loads.
    /// </summary>
    private static bool consent = true;
    public HugEnemyMove enemy;
    public GameObject[] snakeBody;
    public Text timerText;
    private float timerSeconds;
    private bool lost = false;

    private static string animalName = "monkey";
    public Rigidbody2D[] snakeBodyParts;
    public GameObject winText;
    /// <summary>
    /// These field initializers read animalName when the component is created, so SetAnimalName
    /// must run before the scene loads; Lost instead reads the name at call time.
    /// </summary>
    private string winStringConsentual = "You hugged the " + animalName + "!\n+15% Energy\n\nPress Escape to Exit!";
    private string winStringNonconsentual = "The " + animalName + " didn't want to be hugged!\n-15% Energy\n\n Press Escape to Exit.";

    BoxCollider2D background;
    private int snakeLength;
    /// <summary>
    /// Target position of each part for the current step, used to pick body sprites; eleven slots,
    /// so snakeLength must not exceed 11.
    /// </summary>
    private Vector3[] snakeFuture = new Vector3[] { Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero, Vector3.zero };
    private float runtime = 0;
    private float lastUpdateTime = 0;
    private bool moveEnemy = false;

    private bool won = false;


    public Sprite head;
    public Sprite tail;
    public Sprite Lpiece;
    public Sprite straight;
    private bool haveToUpdateSnake = false;




    // Start is called before the first frame update
    void Start() {
        // snakeLength comes from the sprite objects, so snakeBodyParts must be at least as long
        // and list the same parts in the same head-to-tail order.
        timerSeconds = 45;
        snakeLength = snakeBody.Length;
        background = GameObject.Find("Background").GetComponent<BoxCollider2D>();


    }


    void UpdateTimerText() {
        // In FixedUpdate, Time.deltaTime is the fixed step, so the countdown advances once per
        // physics tick; the won and lost checks make Lost fire only once.
        timerSeconds -= Time.deltaTime;
        if(timerSeconds <= 0 && !lost && !won) {
            timerSeconds = 0;
            lost = true;
           
            Lost();
        }
        // The cast truncates, so 44.7 seconds shows as "44".
        timerText.text = (int)timerSeconds + "";
    }

    void FixedUpdate() {
        UpdateTimerText();
        runtime += Time.deltaTime;

        // Restores the UI defaults and unloads the additively loaded minigame, returning control
        // to the scene underneath.
        if (Input.GetKey(KeyCode.Escape)) { 
            winText.SetActive(false);
            timerText.gameObject.SetActive(true);
            winText.GetComponent<Text>().text = winStringConsentual;

            SceneManager.UnloadSceneAsync("HugTestScene");
        }

        // A move is allowed only after more than 0.4 s since the last one. Without input,
        // lastUpdateTime is not reset, so the next key press is acted on at once.
        if (!won && runtime - lastUpdateTime > 0.4 && !lost) {

            // The enemy lags the snake by one gated tick: a snake move arms this flag, and the
            // enemy moves at the start of the next window before any new input is read.
            if (moveEnemy) {

                enemy.Move();
                moveEnemy = false;
            }
            // Vertical input wins over horizontal, and only one direction is taken per step.
            if (Input.GetAxis("Vertical") > 0 && noCollide(Vector2.up)) {

                animateUp();
                lastUpdateTime = runtime;
                moveEnemy = true;



            } else if (Input.GetAxis("Vertical") < 0 && noCollide(Vector2.down)) {
                animateDown();

                lastUpdateTime = runtime;
                moveEnemy = true;


            } else if (Input.GetAxis("Horizontal") > 0 && noCollide(Vector2.right)) {

                animateRight();

                lastUpdateTime = runtime;
                moveEnemy = true;


            } else if (Input.GetAxis("Horizontal") < 0 && noCollide(Vector2.left)) {
                animateLeft();
                lastUpdateTime = runtime;
                moveEnemy = true;

            }

          



        }
    }


    private bool noCollide(Vector2 dir) {
        // Casts one tile from the head and ignores every layer set in the mask; any other collider
        // in reach blocks the move.
        RaycastHit2D raycast = Physics2D.Raycast(snakeBodyParts[0].position, dir, tileSize,
                   ~(1 << 0 | 1 << 8 | 1 << 10 | 1 << 12 | 1 << 13 | 1 << 14 | 1 << 15 | 1 << 16 | 1 << 17));
       
        if (raycast.collider != null) {
            return false;
        }
        // With the head at (10,5), right and tileSize 5, the point (15,5) must lie inside the
        // Background collider's bounds.
        return background.bounds.Contains(new Vector2(snakeBodyParts[0].position.x + dir.x * tileSize, snakeBodyParts[0].position.y + dir.y * tileSize));
    }

    private void moveSnake() {

        // Works tail to neck, so each part reads its predecessor's position before that
        // predecessor is told to move, and each snakeFuture slot records where the part is headed.
        for (int i = snakeLength - 1; i > 0; i--) {
           

            snakeBodyParts[i].MovePosition(new Vector2(snakeBodyParts[i - 1].position.x, snakeBodyParts[i - 1].position.y));
            snakeFuture[i] = new Vector3(snakeBodyParts[i - 1].position.x, snakeBodyParts[i - 1].position.y, 0);
        }

        // Sprites are chosen only after every future slot is filled, because each middle piece
        // compares both neighbours.
        for (int i = 0; i < snakeLength; i++) {
            SetSnakeBody(i);
        }

    }



    private void animateUp() {
        // Rotation 0 without a flip is used for left, so up is -90, down is 90, and right mirrors
        // the left pose with flipX.
        snakeBody[0].transform.eulerAngles = new Vector3(0, 0, -90);
        snakeFuture[0] = new Vector3(snakeBodyParts[0].position.x, snakeBodyParts[0].position.y + tileSize, 0);
        snakeBodyParts[0].MovePosition(new Vector2(snakeBodyParts[0].position.x, snakeBodyParts[0].position.y + tileSize));
        snakeBody[0].GetComponent<SpriteRenderer>().flipX = false;
        moveSnake();
    }

    private void animateDown() {
        snakeBody[0].transform.eulerAngles = new Vector3(0, 0, 90);
        snakeFuture[0] = new Vector3(snakeBodyParts[0].position.x, snakeBodyParts[0].position.y - tileSize, 0);
        snakeBodyParts[0].MovePosition(new Vector2(snakeBodyParts[0].position.x, snakeBodyParts[0].position.y - tileSize));
        snakeBody[0].GetComponent<SpriteRenderer>().flipX = false;
        moveSnake();
    }

    private void animateLeft() {
        snakeBody[0].transform.eulerAngles = new Vector3(0, 0, 0);
        snakeFuture[0] = new Vector3(snakeBodyParts[0].position.x - tileSize, snakeBodyParts[0].position.y, 0);
        snakeBodyParts[0].MovePosition(new Vector2(snakeBodyParts[0].position.x - tileSize, snakeBodyParts[0].position.y));
        snakeBody[0].GetComponent<SpriteRenderer>().flipX = false;
        moveSnake();
    }

    private void animateRight() {
        snakeBody[0].transform.eulerAngles = new Vector3(0, 0, 0);
        snakeFuture[0] = new Vector3(snakeBodyParts[0].position.x + tileSize, snakeBodyParts[0].position.y, 0);
        snakeBodyParts[0].MovePosition(new Vector2(snakeBodyParts[0].position.x + tileSize, snakeBodyParts[0].position.y));
        snakeBody[0].GetComponent<SpriteRenderer>().flipX = true;
        moveSnake();
    }


    private void ExplodeSnake() {
        for (int i = 0; i < snakeLength; i++) {
            // Random.onUnitSphere is a 3D vector; the Rigidbody2D force keeps only x and y, so
            // in-plane strength varies up to 5000.
            snakeBodyParts[i].AddRelativeForce(Random.onUnitSphere * 5000);
        }
        enemy.GetComponent<Rigidbody2D>().AddRelativeForce(Random.onUnitSphere * 5000);

    }

    public static void SetWantsToBeHugged(bool c) {
        consent = c;
    }
    public static void SetAnimalName(string n) {
        animalName = n;
    }


    /// <summary>
    /// Shows the loss message and hides the timer; unlike Win, it changes no energy.
    /// </summary>
    public void Lost() {
        
        ExplodeSnake();
        timerText.gameObject.SetActive(false);
        winText.SetActive(true);
        winText.GetComponent<Text>().text =  "You did not hug the "+animalName+"!\n\nPress Esc to Exit!";
    }

    private bool checkRigidBodiesSleeping() {
       
        // Returns true only when every body part's rigidbody is asleep.
        for (int i = 0; i < snakeLength; i++) {
            if (!snakeBodyParts[i].IsSleeping()) {
                return false;
            }
        }
        return true;
    }

    private void SetSnakeBody(int index) {

        // The head gets no sprite change here; its rotation comes from the animate methods. The
        // tail reads index-1, so the snake needs at least two parts.
        if (index == 0 || index == snakeLength - 1) {

            if (index == snakeLength - 1) {

                // The tail's rotation depends on which side its predecessor lies: left gives 0,
                // right 180, below 90, and above -90.
                if (snakeFuture[index - 1].x < snakeFuture[index].x) {
                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 0);

                } else if (snakeFuture[index-1].x > snakeFuture[index].x) {
                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 180);

                } else if (snakeFuture[index - 1].y < snakeFuture[index].y) {

                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 90);

                }else {
                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, -90);
                }
            }

        }else if(snakeFuture[index-1].x == snakeFuture[index + 1].x || snakeFuture[index - 1].y == snakeFuture[index + 1].y) {

            // Neighbours sharing x means a vertical run, so the straight piece is turned 90;
            // sharing y leaves it at 0.
            snakeBody[index].GetComponent<SpriteRenderer>().sprite = straight;
            if (snakeFuture[index - 1].x == snakeFuture[index+1].x) {
                snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 90);
            } else {
                snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 0);
            }

        } else {

            // Corner piece: with the predecessor at (5,10), this part at (10,10) and the successor
            // at (10,5), the first case applies and the rotation is 0.
            snakeBody[index].GetComponent<SpriteRenderer>().sprite = Lpiece;
           
            if (snakeFuture[index-1].x < snakeFuture[index].x) {

                if (snakeFuture[index].y > snakeFuture[index + 1].y) {

                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 0);
                } else {
                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, -90);
                }

            }else if(snakeFuture[index-1].x > snakeFuture[index].x){

                if (snakeFuture[index].y > snakeFuture[index + 1].y) {

                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 90);
                } else {
                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 180);
                }
            }
            else if (snakeFuture[index - 1].y < snakeFuture[index].y) {
               
                if (snakeFuture[index].x < snakeFuture[index+1].x) {

                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 90);
                } else {
                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 0);
                }

            } else {
                
                if (snakeFuture[index].x < snakeFuture[index + 1].x) {

                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, 180);
                } else {
                    snakeBody[index].transform.eulerAngles = new Vector3(0, 0, -90);
                }

            }
            
        }
        
    }

    public void Win() {
        ExplodeSnake();
        timerText.gameObject.SetActive(false);
        winText.SetActive(true);
        // Explosion and UI run on every call, but the won flag limits the beenHugged mark and the
        // energy change to the first win.
        if (!won) {
            HugEnemyMove.enemyObject.beenHugged = true;
            if (consent) {
                winText.GetComponent<Text>().text = winStringConsentual;
                tileMovement.AddEnergyPoints(15);
            } else {
                winText.GetComponent<Text>().text = winStringNonconsentual;
                tileMovement.AddEnergyPoints(-15);
            }
            won = true;
        }


    }

}
