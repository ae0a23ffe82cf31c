/*
 * Patrols an enemy back and forth on x between -dirx and dirx and flips its sprite to face the way
 * it moves. The first Hitbox contact kills it: the death animation and sound play, Gamemanager's
 * bird count rises, and the object deactivates a second later. While it is alive, touching the
 * player calls PlayerMovement.Dead.
 */
using UnityEngine;

public class BirdMovement : MonoBehaviour
{
    public float movespeed = 3f;
    public float dirx;
    private Animator animator;
    private bool moveRight;
    private PlayerMovement player;
    /// <summary>
    /// Set on the first Hitbox hit. It stops movement and keeps the bird from harming the player.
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
        if (!Dead) {

            // Past dirx the bird turns left and below -dirx it turns right; between the bounds it
            // keeps its last direction. It starts leftward because moveRight begins false.
            // Example: with dirx 5, x 5.1 turns it left.
            if (transform.position.x > dirx)
            {
                moveRight = false;
            }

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
        // Only the first Hitbox entry counts, not one during the one-second death animation.
        if (other.tag == "Hitbox" && !Dead)
        {
            Dead = true;
            animator.SetBool("Dead", true);
            FindObjectOfType<AudioManager>().Play("EnemyDead");
            Invoke("remove", 1f);
            FindObjectOfType<Gamemanager>().DestroyBird++;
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
