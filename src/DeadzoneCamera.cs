/*
 * A trigger zone that kills the player on entry, which costs a life through PlayerMovement.Dead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DeadzoneCamera : MonoBehaviour
{
    public PlayerMovement player;
    private void Awake()
    {
        player = FindObjectOfType<PlayerMovement>();
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            player.Dead();
            Debug.Log("Dead");
        }
    }
}
