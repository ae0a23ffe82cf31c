/*
 * Holds the run-wide counters and the win and lose flags in one object kept across scene loads;
 * any later copy destroys itself in Awake. Finish zeroes the four counters but leaves Life and
 * both flags unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gamemanager : MonoBehaviour
{
    public static Gamemanager instance;

    public  int Life = 3;
    private int score;
    public int Destroyblock;
    public int Destroylion;
    public int DestroyBird;
    public int PickupVegi;
    public bool Wining;
    public bool Losing;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }
    public void Finish() {
        DestroyBird = 0;
        Destroyblock = 0;
        Destroylion = 0;
        PickupVegi = 0;
    }
}
