/*
 * Moves an object back and forth on x between -dirx and dirx and flips it to face its direction.
 * Player contact wins the stage: it sets Gamemanager's win flag and loads the Finish scene through
 * MainSceneManager.
 */
using UnityEngine;

public class TordorMovement : MonoBehaviour
{
    public float movespeed = 3f;
    public float dirx;
    private bool moveRight;

    // Update is called once per frame
    void Update()
    {
        UpdatePosition();
    }

    void UpdatePosition()
    {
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
    /// <summary>
    /// Follows the same win path as the Cordor ceiling hit in PlayerMovement, so both lead to the
    /// results screen.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player") {
            FindObjectOfType<Gamemanager>().Wining = true;
            FindObjectOfType<MainSceneManager>().SceneChangetoFinish();
        }
    }
}
