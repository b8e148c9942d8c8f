/*
 * Moves a character one tile at a time with the same stepping scheme as tileMovement, but with
 * tileSize 3, speed 7 and no collision check, energy cost, failure or scene keys. FixedUpdate
 * picks a direction from the axes, and getSpeed then slides the Rigidbody2D over later fixed steps
 * until exactly one tile is covered. Energy added through the static AddEnergyPoints is capped at
 * 100 but is not shown or read anywhere else here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tileMovementMenu : MonoBehaviour
{

    public bool canMove;

    private bool levelFailed;
    private int energyNumber = 100;

    private bool isMoving;
    private Animator snakeAnimator;

    //Direction --> 0 = up, 1 = down, 2 = right, 3 = left
    private int direction;

    private float distanceTraveledThisMove;
    /// <summary>
    /// At 7 units per second, a 3-unit tile takes about 0.43 s.
    /// </summary>
    private float moveTransitionSpeed = 7f;

    private Rigidbody2D rb2d;

    private float runtime;

    private float lastUpdateTime;
    private int tileSize = 3;
    private float timeBetweenMoves = .2f;


    private Vector3 lastPosition;



    private float animationCounter;
    private float animationTimePerFrame = .25f;
    public Sprite[] movementFrames;
    private int currentFrame;



    /// <summary>
    /// This is separate from tileMovement's energyDelta; additions made before the next physics
    /// step add up.
    /// </summary>
    private static int energyDelta;


    public static void AddEnergyPoints(int ad)
    {
        energyDelta += ad;
    }


    void Start()
    {

        canMove = true;
        runtime = 0f;
        lastUpdateTime = 0f;
        rb2d = GetComponent<Rigidbody2D>();
        lastPosition = transform.position;
        snakeAnimator = gameObject.GetComponent<Animator>();


    }

    void FixedUpdate()
    {
        Vector3 onScreenPosition = Camera.main.WorldToScreenPoint(transform.position);


        //Apple energy increase
        if (energyDelta != 0)
        {
            // Example: 98 plus 5 gives 103, which is not below 100, so energy becomes 100.
            if (energyNumber + energyDelta < 100)
            {
                energyNumber += energyDelta;
            }
            else
            {
                energyNumber = 100;
            }
            energyDelta = 0;
        }



        //Update run time
        runtime += Time.deltaTime;


        //Handle movement
        if (isMoving)
        {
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



        // A new step needs more than timeBetweenMoves since the last start, control enabled and no
        // step in progress.
        if (runtime - lastUpdateTime > timeBetweenMoves && canMove && !isMoving)
        {


            if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
            { //beginning motion
                isMoving = true;
                snakeAnimator.SetBool("walk?", true);
                lastUpdateTime = runtime;

                distanceTraveledThisMove = 0f;

                // Vertical input takes priority over horizontal. With no wall check, any nonzero
                // axis starts a step.
                if (Input.GetAxis("Vertical") > 0)
                { //pressing up

                    direction = 0;


                }
                else if (Input.GetAxis("Vertical") < 0)
                { //pressing down

                    direction = 1;


                }
                else if (Input.GetAxis("Horizontal") > 0)
                { //pressing right
                    GetComponent<SpriteRenderer>().flipX = true;

                    direction = 2;


                }
                else if (Input.GetAxis("Horizontal") < 0)
                { //pressing left
                    GetComponent<SpriteRenderer>().flipX = false;

                    direction = 3;



                }
                else
                {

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
    /// Sets one bit for each layer that the Physics2D matrix lets this object's layer collide with.
    /// </summary>
    private int getMaskInt()
    {
        int myLayer = gameObject.layer;
        int mask = 0;
        for (int m = 0; m < 32; ++m)
            if (!Physics2D.GetIgnoreLayerCollision(myLayer, m))
                mask |= 1 << m;
        return mask;
    }

    private float getSpeed()
    {
        // Example: with a 0.02 s fixed step each call gives 0.14 units. After 21 calls 2.94 units
        // are covered; the 22nd would reach 3.08, so it is cut to 0.06 and the move ends.
        float speed = Time.deltaTime * moveTransitionSpeed;

        if (distanceTraveledThisMove + speed > tileSize)
        {

            speed = tileSize - distanceTraveledThisMove;
            isMoving = false;
            snakeAnimator.SetBool("walk?", false);

        }

        // distanceTraveledThisMove goes back to 0 only when a new step starts.
        distanceTraveledThisMove += speed;
        return speed;
    }

    private void animateUp()
    {
        // Each animate method calls getSpeed once, so one fixed step advances the move once.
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
}
