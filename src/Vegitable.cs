using UnityEngine;

public class Vegitable : MonoBehaviour
{
    /// <summary>
    /// Counts at once, but the object lives 0.1 seconds longer, so a second trigger entry in that
    /// time counts again.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player") {
            FindObjectOfType<Gamemanager>().PickupVegi++;
            FindObjectOfType<AudioManager>().Player("PickUp");
            Destroy(gameObject , 0.1f);
            
        }
    }

}
