/*
 * Breaking a block counts it, plays its sound and removes it 0.2 seconds later.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    public void DestroyObject()
    {
        FindObjectOfType<Gamemanager>().Destroyblock++;
        FindObjectOfType<AudioManager>().Play("BreakBlock");
        Destroy(gameObject, 0.2f);
    }
}
