using UnityEngine;

public class Vegitable : MonoBehaviour
{
    private bool picked;
    /// <summary>
    /// Counts at once, only the first time; the object lives 0.1 seconds longer.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && !picked) {
            picked = true;
            FindObjectOfType<Gamemanager>().PickupVegi++;
            FindObjectOfType<AudioManager>().Play("PickUp");
            Destroy(gameObject , 0.1f);
            
        }
    }

}
