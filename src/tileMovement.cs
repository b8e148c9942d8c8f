/*
 * Moves the player one tile at a time and charges one energy point per step; the level fails when
 * energy runs out. In FixedUpdate, axis input starts a step only if noCollide finds the next tile
 * free, and then getSpeed slides the Rigidbody2D over later fixed steps until exactly tileSize
 * units are covered. Other code adds energy through the static energyDelta, which is folded in and
 * capped at 100. Steps are blocked by canMove or by won, which is set from outside.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tileMovement : MonoBehaviour
{

    public bool canMove;
    public Text remainingEnergyMeter;

    public GameObject levelFailedText;

    private bool levelFailed;
    private int energyNumber = 100;

    private bool isMoving;
    private Animator snakeAnimator;

    //Direction --> 0 = up, 1 = down, 2 = right, 3 = left
    private int direction;

    private float distanceTraveledThisMove;
    private float moveTransitionSpeed = 10f;

    private Rigidbody2D rb2d;

    private float runtime;

    private float lastUpdateTime;
    private int tileSize = 4;
    private float timeBetweenMoves = .2f;


    private Vector3 lastPosition;



    private float animationCounter;
    private float animationTimePerFrame = .25f;
    public Sprite[] movementFrames;
    private int currentFrame;



    /// <summary>
    /// Static so fruit can add energy without a reference to the player; calls before the next
    /// physics step add up.
    /// </summary>
    private static int energyDelta;

    public bool won;


    public static void AddEnergyPoints(int ad)
    {
        energyDelta += ad;
    }



    void Start()
    {
        Screen.SetResolution(1024, 480, false);

        canMove = true;
        runtime = 0f;
        lastUpdateTime = 0f;
        rb2d = GetComponent<Rigidbody2D>();
        lastPosition = transform.position;
        snakeAnimator = gameObject.GetComponent<Animator>();


    }

    void Update()
    {
        //back to menu
        if (canMove && Input.GetKeyDown("escape"))
        {
            SceneManager.LoadScene("levelSelect");
        }
    }

    void FixedUpdate()
    {
        Vector3 onScreenPosition = Camera.main.WorldToScreenPoint(transform.position);


        //scrubber code
        if (canMove)
        {
            remainingEnergyMeter.gameObject.SetActive(true);
            remainingEnergyMeter.gameObject.transform.position = new Vector3(onScreenPosition.x, onScreenPosition.y + 50, onScreenPosition.z);
        }
        else
        {
            remainingEnergyMeter.gameObject.SetActive(false);
        }


        //Apple energy increase
        if (energyDelta != 0)
        {
            // Example: energy 95 with a delta of +10 gives 105, which is not below 100, so energy
            // is set to 100; a negative delta is added unchecked.
            if (energyNumber + energyDelta < 100)
            {
                energyNumber += energyDelta;
            }
            else
            {
                energyNumber = 100;
            }
            energyDelta = 0;
            setEnergyText();
        }


        //level reset
        if (!levelFailed && Input.GetKey("space"))
        {
            // Together with the next check, this reloads the current scene on space whether or not
            // the level has failed.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }

        if (levelFailed && Input.GetKey("space"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }


        //Update run time
        runtime += Time.deltaTime;


        //Handle movement
        if (isMoving)
        {
            // This runs before the new-step check, so in the fixed step where getSpeed ends a
            // move, input can start the next one. A 4-unit move at 10 units per second takes about
            // 0.4 s, which is longer than timeBetweenMoves.
            if (direction == 0)
            {
                animateUp();
            }
            else if (direction == 1)
            {
                animateDown();
            }
            else if (direction == 2)
            {
                animateRight();
            }
            else if (direction == 3)
            {
                animateLeft();
            }
        }



        if (runtime - lastUpdateTime > timeBetweenMoves && canMove && !isMoving && !won)
        {


            if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
            { //beginning motion
                // isMoving and lastUpdateTime are set before a direction is chosen; the else
                // branch undoes them if every direction is blocked.
                isMoving = true;
                snakeAnimator.SetBool("walk?", true);
                lastUpdateTime = runtime;

                distanceTraveledThisMove = 0f;

                // Vertical input takes priority over horizontal, and energy is spent only for a
                // step that goes ahead.
                if (Input.GetAxis("Vertical") > 0 && noCollide(Vector2.up))
                { //pressing up
                    decrementRemainingEnergy();

                    direction = 0;


                }
                else if (Input.GetAxis("Vertical") < 0 && noCollide(Vector2.down))
                { //pressing down
                    decrementRemainingEnergy();

                    direction = 1;

                }
                else if (Input.GetAxis("Horizontal") > 0 && noCollide(Vector2.right))
                { //pressing right
                    decrementRemainingEnergy();

                    GetComponent<SpriteRenderer>().flipX = true;

                    direction = 2;


                }
                else if (Input.GetAxis("Horizontal") < 0 && noCollide(Vector2.left))
                { //pressing left
                    GetComponent<SpriteRenderer>().flipX = false;
                    decrementRemainingEnergy();

                    direction = 3;

                }
                else
                {

                    // When blocked, the sprite still turns toward horizontal input. Resetting
                    // lastUpdateTime to 0 leaves the delay already met, so the next fixed step can
                    // try again.
                    if (Input.GetAxis("Horizontal") > 0)
                    {

                        GetComponent<SpriteRenderer>().flipX = true;
                    }
                    else if (Input.GetAxis("Horizontal") < 0)
                    {

                        GetComponent<SpriteRenderer>().flipX = false;
                    }

                    isMoving = false;
                    snakeAnimator.SetBool("walk?", false);
                    lastUpdateTime = 0;
                }
            }




        }


    }

    /// <summary>
    /// Sets one bit for each layer that the Physics2D collision matrix lets myLayer collide with.
    /// </summary>
    private int getMaskInt(int myLayer)
    {
        int mask = 0;
        for (int m = 0; m < 32; ++m)
            if (!Physics2D.GetIgnoreLayerCollision(myLayer, m))
                mask |= 1 << m;
        return mask;
    }

    bool noCollide(Vector3 dir)
    {
        // The player's own layer is cleared from the mask, so colliders on that layer do not count
        // as hits. The ray is one tile long.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, dir, tileSize, getMaskInt(gameObject.layer) & ~(1 << gameObject.layer));
        if (hit.collider != null)
        {
            return false;
        }
        return true;
    }

    private float getSpeed()
    {
        // Example: with a 0.03 s fixed step each call gives 0.3 units. After 13 calls 3.9 units
        // are covered; the 14th would reach 4.2, so it is cut to 0.1 and the move ends.
        float speed = Time.deltaTime * moveTransitionSpeed;

        if (distanceTraveledThisMove + speed > tileSize)
        {

            speed = tileSize - distanceTraveledThisMove;
            isMoving = false;
            snakeAnimator.SetBool("walk?", false);

        }

        distanceTraveledThisMove += speed;
        return speed;
    }

    private void animateUp()
    {
        rb2d.MovePosition(new Vector2(rb2d.position.x, rb2d.position.y + getSpeed()));
    }

    private void animateDown()
    {
        rb2d.MovePosition(new Vector2(rb2d.position.x, rb2d.position.y - getSpeed()));
    }

    private void animateLeft()
    {
        rb2d.MovePosition(new Vector2(rb2d.position.x - getSpeed(), rb2d.position.y));

    }

    private void animateRight()
    {
        rb2d.MovePosition(new Vector2(rb2d.position.x + getSpeed(), rb2d.position.y));
    }

    private void setEnergyText()
    {
        remainingEnergyMeter.text = "Energy: " + energyNumber.ToString() + "%";
    }

    private void decrementRemainingEnergy()
    {
        // Energy never drops below 1; at 1, the next step fails the level instead. That step still
        // plays out because isMoving was already set.
        if (energyNumber > 1)
        {
            energyNumber = energyNumber - 1;
            setEnergyText();
        }
        else
        {
            //level lost here
            canMove = false;
            levelFailed = true;
            levelFailedText.SetActive(true);
        }
    }

    /// <summary>
    /// Returns true while a step is in progress. Otherwise it casts a zero-length ray at the
    /// player's position, using the layers layer 8 collides with minus the player's own, and
    /// returns true if that ray finds a collider.
    /// </summary>
    public bool standingOnCollider()
    {
        RaycastHit2D isGround = Physics2D.Raycast(transform.position, Vector3.zero, 0f, getMaskInt(8) & ~(1 << gameObject.layer));
        if (isGround.collider != null || isMoving)
        {
            return true;
        }
        return false;
    }
}
