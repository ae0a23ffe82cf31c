/*
 * A trigger that the player enters to move the shared camera to its next preset height.
 */
using UnityEngine;

public class ChangePositionCamera : MonoBehaviour
{
    public CameraControll camerachage;
    private void Awake()
    {
        camerachage = FindObjectOfType<CameraControll>();
    }
    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player") {
               camerachage.ChangeCameraPosition();
        }
    }
}
