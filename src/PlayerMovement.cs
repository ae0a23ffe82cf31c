/*
 * Moves the player by hand rather than with physics forces. Each frame it reads keys, moves the
 * transform, sets animator flags and handles attacks. Three rays check toward walls for horizontal
 * moves, and three rays check down or up against floorMask for vertical moves; a landing snaps the
 * player onto the top of the collider. The jumping state also means airborne, so both a jump and
 * Fall apply gravity until a floor ray hits.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    //Player Variable
    public Vector2 velocity;
    /// <summary>
    /// Upward speed at the start of a jump; gravity then subtracts gravity * deltaTime from it
    /// every frame.
    /// </summary>
    public float jumpVelocity;
    public float gravity;
    public LayerMask wallMask;
    public LayerMask floorMask;
    /// <summary>
    /// The top hitbox is on while airborne and off after landing; the front hitbox is on for the
    /// one-second attack window.
    /// </summary>
    public GameObject HitboxTop;
    public GameObject HitboxFront;
    public Transform SpawnPoint;
    //Component
    private Rigidbody2D rb2d;
    private Animator animator;
    //Player input
    private bool walk;
    private bool walk_left;
    private bool walk_right;
    private bool jump;
    private bool falling;
    private bool Attack;
    /// <summary>
    /// Cleared by a jump and by an attack; landing and ResetTimeAttack set it again.
    /// </summary>
    public bool canAttack = true;
    private bool grounded;

    private PlayerState playerState = PlayerState.idle;
    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        playerState = PlayerState.idle;
    }

    private void Start()
    {
        // Starts airborne, so the first floor ray places the player on the ground rather than
        // relying on its placed height.
        Fall();
    }

    // Update is called once per frame
    void Update()
    {

        
        CheckPlayerInput();
        UpdatePlayerPosition();
        UpdatePlayerAnimation();
        Attacking();
    }


    private void UpdatePlayerAnimation()
    {
        // Walking versus idle is set only on the ground. In the air, Jumping stays true until
        // falling switches the animation to Falling.
        if (grounded && !walk && playerState != PlayerState.jumping)
        {
            animator.SetBool("Walking", false);
            animator.SetBool("Falling", false);
        }

        if (grounded && walk && playerState != PlayerState.jumping)
        {
            animator.SetBool("Walking", true);
            animator.SetBool("Falling", false);
        }

        if (playerState == PlayerState.jumping)
        {
            animator.SetBool("Jumping", true);
        }

        if (falling)
        {
            animator.SetBool("Jumping", false);
            animator.SetBool("Falling", true);
        }
    }

    private void UpdatePlayerPosition()
    {
        Vector3 position = transform.position;
        Vector3 localScale = transform.localScale;

        // Holding both keys sets walk but neither direction, so the position stays put while the
        // wall check still runs.
        if (walk)
        {
            velocity.x = 5f;
            if (walk_left)
            {
                position.x -= velocity.x * Time.deltaTime;
                localScale.x = -1f;
                // Both directions put the front hitbox at local x 1; the flipped localScale
                // mirrors it to the side the player faces.
                HitboxFront.transform.localPosition = new Vector3(1f, 0f, 0f );
            }

            if (walk_right)
            {
                position.x += velocity.x * Time.deltaTime;
                localScale.x = 1f;
                HitboxFront.transform.localPosition = new Vector3(1f, 0f, 0f);
            }


            position = CheckWallRays(position, localScale.x );
        }

        // A jump starts only from a non-jumping state, so holding W in the air does nothing.
        // Because landing sets idle, a held W jumps again right away.
        if (jump && playerState != PlayerState.jumping)
        {
            playerState = PlayerState.jumping;
            velocity = new Vector2(velocity.x, jumpVelocity);
            HitboxTop.SetActive(true);
            canAttack = false;
        }

        if (playerState == PlayerState.jumping)
        {
            position.y += velocity.y * Time.deltaTime;
            velocity.y -= gravity * Time.deltaTime;
        }

        
        // At exactly zero vertical speed both the floor and ceiling checks run. Example:
        // jumpVelocity 10 with gravity 20 rises for 0.5 seconds before floor checks begin.
        if (velocity.y <= 0f)
        {
            falling = true;
            position = CheckFloorRays(position);
        }

        if (velocity.y >= 0f)
        {
            position = CheckCeilingRays(position);
        }

        transform.position = position;
        transform.localScale = localScale;
    }

    private void CheckPlayerInput()
    {
        bool leftKeyHold = Input.GetKey(KeyCode.A);
        bool rightKeyHold = Input.GetKey(KeyCode.D);
        walk = leftKeyHold || rightKeyHold;
        walk_left = leftKeyHold && !rightKeyHold;
        walk_right = !leftKeyHold && rightKeyHold;
        jump = Input.GetKey(KeyCode.W);
        Attack = Input.GetKey(KeyCode.F);
    }
    /// <summary>
    /// Casts three horizontal rays from 0.4 in front of the center, at heights +0.8, 0 and -0.8,
    /// each as long as this frame's step. A hit on any of them undoes the step.
    /// </summary>
    private  Vector3 CheckWallRays(Vector3 pos, float direction)
    {
        Vector2 wallCheck1 = new Vector2(pos.x + direction * 0.4f, pos.y + 1f - 0.2f);
        Vector2 wallCheck2 = new Vector2(pos.x + direction * 0.4f, pos.y);
        Vector2 wallCheck3 = new Vector2(pos.x + direction * 0.4f, pos.y - 1f + 0.2f);
        RaycastHit2D wallRay1 = Physics2D.Raycast(wallCheck1, new Vector2(direction, 0f), velocity.x * Time.deltaTime, wallMask);
        RaycastHit2D wallRay2 = Physics2D.Raycast(wallCheck2, new Vector2(direction, 0f), velocity.x * Time.deltaTime, wallMask);
        RaycastHit2D wallRay3 = Physics2D.Raycast(wallCheck3, new Vector2(direction, 0f), velocity.x * Time.deltaTime, wallMask);

        

        if (wallRay1.collider != null || wallRay2.collider != null || wallRay3.collider != null)
        {
            pos.x -= velocity.x * Time.deltaTime * direction;
        }

        return pos;
    }

    /// <summary>
    /// Casts three downward rays from the feet at x offsets -0.3, 0 and +0.3 and lands the player
    /// on a hit. With no hit and the player not yet airborne, it calls Fall, so walking off a ledge
    /// starts a fall.
    /// </summary>
    private Vector3 CheckFloorRays(Vector3 pos)
    {
        Vector2 floorCheck1 = new Vector2(pos.x - 0.5f + 0.2f, pos.y - 1f);
        Vector2 floorCheck2 = new Vector2(pos.x, pos.y - 1f );
        Vector2 floorCheck3 = new Vector2(pos.x + 0.5f - 0.2f, pos.y - 1f);

        RaycastHit2D floorRay1 = Physics2D.Raycast(floorCheck1, Vector2.down, velocity.y * Time.deltaTime, floorMask);
        RaycastHit2D floorRay2 = Physics2D.Raycast(floorCheck2, Vector2.down, velocity.y * Time.deltaTime, floorMask);
        RaycastHit2D floorRay3 = Physics2D.Raycast(floorCheck3, Vector2.down, velocity.y * Time.deltaTime, floorMask);

        if (floorRay1.collider != null || floorRay2.collider != null || floorRay3.collider != null )
        {
            RaycastHit2D ray = floorRay2;

            if (floorRay1)
            {
                ray = floorRay1;
            }
            else if (floorRay2)
            {
                ray = floorRay2;
            }
            else if (floorRay3)
            {
                ray = floorRay3;
            }

            playerState = PlayerState.idle;
            grounded = true;
            velocity.y = 0f;
            falling = false;
            // Landing allows an attack again, unless the front hitbox shows one still running.
            canAttack = !HitboxFront.activeSelf;
            HitboxTop.SetActive(false);
            // Puts the center one unit above the collider top. Example: a floor centered at y 2
            // with height 1 places the player at y 3.5.
            pos.y = ray.collider.bounds.center.y + ray.collider.bounds.size.y / 2f + 1f;


            // Slider tags shift the player by one walk step each frame. velocity.x keeps its last
            // value of 5 after any walk, so sliders push even while the player stands still.
            if (ray.collider.tag == "RightSlider")
            {
                pos.x += velocity.x * Time.deltaTime;
            }

            if (ray.collider.tag == "RightSliderNormal")
            {
                pos.x += velocity.x * Time.deltaTime;
            }
            if (ray.collider.tag == "LeftSliderNormal")
            {
                pos.x -= velocity.x * Time.deltaTime;
            }
            if (ray.collider.tag == "LeftSlider")
            {
                pos.x -= velocity.x * Time.deltaTime;
            }


            // Parenting to a Cloud lets the cloud's movement carry the player; landing on any
            // other floor detaches it.
            if (ray.collider.tag == "Cloud")
        {
                transform.parent = ray.collider.transform ;
        }
            else
        {
                transform.parent = null;
        }


        if (ray.collider.tag == "IceFloor")
        {
                
                if (Input.GetKeyUp(KeyCode.A))
            {
                animator.SetTrigger("Slider");
            }
            if (Input.GetKeyUp(KeyCode.D))
            {
                animator.SetTrigger("Slider");
            }
        }
       

        }
        else if(playerState != PlayerState.jumping)
        {

            Fall();
        }
        return pos;
    }

    /// <summary>
    /// Casts three upward rays from the head, limited to this frame's rise. On a hit it sets the
    /// head just under the collider, applies the tag's effect, and starts a fall from rest.
    /// </summary>
    private Vector3 CheckCeilingRays(Vector3 pos)
    {
        Vector2 ceilingCheck1 = new Vector2(pos.x - 0.5f + 0.2f, pos.y + 1f);
        Vector2 ceilingCheck2 = new Vector2(pos.x , pos.y + 1f);
        Vector2 ceilingCheck3 = new Vector2(pos.x + 0.5f - 0.2f, pos.y + 1f);

        RaycastHit2D ceilingRay1 = Physics2D.Raycast(ceilingCheck1, Vector2.up, velocity.y * Time.deltaTime, floorMask);
        RaycastHit2D ceilingRay2 = Physics2D.Raycast(ceilingCheck2, Vector2.up, velocity.y * Time.deltaTime, floorMask);
        RaycastHit2D ceilingRay3 = Physics2D.Raycast(ceilingCheck3, Vector2.up, velocity.y * Time.deltaTime, floorMask);

        if (ceilingRay1.collider != null || ceilingRay2.collider != null || ceilingRay3.collider != null)
        {
            RaycastHit2D ray = ceilingRay1;
            if (ceilingRay1)
            {
                ray = ceilingRay1;
            }
            else if (ceilingRay2)
            {
                ray = ceilingRay2;
            }
            else if (ceilingRay3)
            {
                ray = ceilingRay3;
            }

            pos.y = ray.collider.bounds.center.y - ray.collider.bounds.size.y / 2f - 1f;
            
            if(ray.collider.tag == "Normal")
            {
                // Blocks tagged Normal must carry Block, or GetComponent returns null here.
                ray.collider.GetComponent<Block>().DestroyObject();
            }
            if (ray.collider.tag == "Cordor")
            {
                FindObjectOfType<Gamemanager>().Wining = true;
                FindObjectOfType<MainSceneManager>().SceneChangetoFinish();
            }

            Fall();
        }

        return pos;
    }

    /// <summary>
    /// Puts the player in the airborne state with zero vertical speed, so gravity builds the fall
    /// from rest.
    /// </summary>
    void Fall()
    {
        falling = true;
        velocity.y = 0f;
        grounded = false;
        playerState = PlayerState.jumping;
        HitboxTop.SetActive(true);
    }


    void Attacking()
    {
        if (Attack && canAttack)
        {
            canAttack = false;
            animator.SetTrigger("Attack");
            // The attack lasts one second: the front hitbox stays on until ResetTimeAttack turns
            // it off and allows attacking again.
            Invoke("ResetTimeAttack", 1f);
            HitboxFront.SetActive(true);
        }
    }
    void ResetTimeAttack()
    {
        canAttack = true;
        HitboxFront.SetActive(false);
    }

    public enum PlayerState
    {
        jumping,
        idle,
        walking,
        Attack,
        Dead
    };

    /// <summary>
    /// Costs a life through MainSceneManager and schedules Restart two seconds later, which moves
    /// the player to SpawnPoint and clears the dead animation.
    /// </summary>
    public void Dead()
    {
        playerState = PlayerState.Dead;
        animator.SetBool("Dead", true);
        FindObjectOfType<AudioManager>().Play("PlayerDead");
        Invoke("Restart", 2f);
        FindObjectOfType<MainSceneManager>().Life--;
    }

    void Restart() {
        transform.position = SpawnPoint.position;
        animator.SetBool("Dead", false);
        playerState = PlayerState.idle;
    }
}
