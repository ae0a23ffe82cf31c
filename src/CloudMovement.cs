/*
 * Slides an object back and forth on x between -dirx and dirx at movespeed per second. It reverses
 * direction only after passing one of those bounds.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour
{
    public float movespeed = 3f;
    public float dirx;
    /// <summary>
    /// Starts false, so the first motion is leftward.
    /// </summary>
    private  bool moveRight;
    void Update()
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
        }
        else
        {
            transform.position = new Vector2(transform.position.x - movespeed * Time.deltaTime, transform.position.y);
        }
    }
}  
