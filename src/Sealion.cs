/*
 * Patrols a sea lion enemy on x between -dirx and dirx and faces the way it moves. The first
 * Hitbox contact kills it: the death animation and sound play, Gamemanager's sea lion count rises,
 * and it deactivates a second later. While it is alive, touching the player calls
 * PlayerMovement.Dead.
 */
using UnityEngine;

public class Sealion : MonoBehaviour
{
    public float movespeed = 3f;
    public float dirx;
    private Animator animator;
    private bool moveRight;
    private PlayerMovement player;
    /// <summary>
    /// Once set, the sea lion stops moving and no longer harms the player; nothing here clears it.
    /// </summary>
    private bool Dead;

    void Awake()
    {
        animator = GetComponent<Animator>();
        player = FindObjectOfType<PlayerMovement>();
    }

    // Update is called once per frame
    void Update()
    {
        UpdatePosition();
    }

    void UpdatePosition()
    {
        if (!Dead)
        {
            if (transform.position.x > dirx)
            {
                moveRight = false;
            }

            // Both bound checks run every frame, and between the bounds the direction holds.
            // Example: with dirx 4, x -4.2 sets moveRight, and it walks right until x passes 4.
            if (transform.position.x < -dirx)
            {
                moveRight = true;
            }
            if (moveRight)
            {
                transform.position = new Vector2(transform.position.x + movespeed * Time.deltaTime, transform.position.y);
                transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                transform.position = new Vector2(transform.position.x - movespeed * Time.deltaTime, transform.position.y);
                transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only the first Hitbox entry counts; a dead one waits a second before it is deactivated.
        if (other.tag == "Hitbox" && !Dead)
        {
            Dead = true;
            animator.SetBool("Dead", true);
            FindObjectOfType<AudioManager>().Play("EnemyDead");
            Invoke("remove", 1f);
            FindObjectOfType<Gamemanager>().Destroylion++;
        }
        if (other.tag == "Player")
        {
            if (!Dead)
            {
                player.Dead();
            }

           
        }
    }
    void remove()
    {
        gameObject.SetActive(false);
    }
}
