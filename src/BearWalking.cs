/*
 * Moves an object right at movespeed until its x reaches waypoint1. From then on it schedules one
 * camera step through CameraControll after 1.5 seconds, and delayed moves toward waypoint2 after 2
 * seconds.
 */
using UnityEngine;

public class BearWalking : MonoBehaviour
{
    public float movespeed;
    public float waypoint1;
    public float waypoint2;
    /// <summary>
    /// Limits the camera step to a single scheduling; nothing in this class sets it back to true.
    /// </summary>
    private bool canstomp;
    public CameraControll camerachage;
    private void Awake()
    {
        camerachage = FindObjectOfType<CameraControll>();
        canstomp = true;
    }
    void Update()
    {
        if (transform.position.x < waypoint1)
        {
            transform.position = new Vector2(transform.position.x + movespeed * Time.deltaTime, transform.position.y);
        }
        else {
            Invoke("Goafter", 2f);
            if (canstomp) {
            Invoke("stompingground", 1.5f);
            canstomp = false;
                }
        }
    }

    private void stompingground() {
        camerachage.ChangeCameraPosition();
    }

    /// <summary>
    /// Each call advances one frame's step while x is still below waypoint2.
    /// </summary>
    private void Goafter() {
        if (transform.position.x < waypoint2)
        {
            transform.position = new Vector2(transform.position.x + movespeed * Time.deltaTime, transform.position.y);
        }
    }
}
