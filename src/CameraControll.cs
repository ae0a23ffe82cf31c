/*
 * Steps the camera upward through preset heights. Each ChangeCameraPosition call moves it to the
 * next Position entry. After seven steps the camera follows the player vertically and never goes
 * below 50.4.
 */
using UnityEngine;

public class CameraControll : MonoBehaviour
{
    public Transform Player;
    /// <summary>
    /// Only entries 0 to 6 are ever read, because index stops at 7.
    /// </summary>
    public float[] Position = new float[8];
    public int index;
    private void Start()
    {
        transform.position = new Vector3(0f, 4.7f, -303.4844f);
        index = 0;
    }
    private void Update()
    {
        FollowPlayer();
    }

    public void ChangeCameraPosition() {
        if (index < 7)
        {
            transform.position = new Vector3(0f, Position[index], -303.4844f);
            index++;
        }
        else { return; }
    }

    private void FollowPlayer()
    {
        if (index >= 7)
        {
            transform.position = new Vector3(0, Player.position.y, -303.4844f);
            if (transform.position.y < 50.4f)
            {
                transform.position = new Vector3(0, 50.4f, -303.4844f);
            }
        }
    }
}
