/*
 * Builds the results screen from the persistent Gamemanager. It shows the win or lose visuals and
 * sound, converts each counter to points, and totals them with the win bonus. Pressing Space
 * clears the outcome flags and counters, then returns to the Start scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FinishSceneManager : MonoBehaviour
{
    public Text ScoreVegi;
    public Text ScoreBird;
    public Text Scorelion;
    public Text ScoreBlock;
    public Text StatusText;
    public Text BounusText;
    public Text TotalText;
    /// <summary>
    /// Stays 0 when neither flag is set, and then the status and bonus texts keep their scene
    /// values.
    /// </summary>
    private int Bounusscore;
    public GameObject Winanimation;
    public GameObject Loseanimation;
    public GameObject WinSound;
    public GameObject LoseSound;
    void Start()
    {
        bool Win = FindObjectOfType<Gamemanager>().Wining;
        bool Lose = FindObjectOfType<Gamemanager>().Losing;
        if (Win)
        {
            Winanimation.SetActive(true);
            Loseanimation.SetActive(false);
            WinSound.SetActive(true);
            StatusText.text = "WINNING";
            BounusText.text = "3000";
            Bounusscore = 3000;
        }
        else if (Lose)
        {
            Winanimation.SetActive(false);
            Loseanimation.SetActive(true);
            LoseSound.SetActive(true);
            StatusText.text = "No";
            BounusText.text = "";
            Bounusscore = 0;
        }
        // Points per item: vegetables 300, birds 800, sea lions 400, blocks 300. Example: 2
        // vegetables and 1 bird in a win give 600 + 800 + 3000 = 4400.
        int ScoreV = FindObjectOfType<Gamemanager>().PickupVegi * 300;
        ScoreVegi.text = ScoreV.ToString();
        int ScoreB = FindObjectOfType<Gamemanager>().DestroyBird * 800;
        ScoreBird.text = ScoreB.ToString();
        int ScoreL = FindObjectOfType<Gamemanager>().Destroylion * 400;
        Scorelion.text = ScoreL.ToString();
        int ScoreBl = FindObjectOfType<Gamemanager>().Destroyblock * 300;
        ScoreBlock.text = ScoreBl.ToString();
        int total = ScoreV + ScoreB + ScoreL + ScoreBl + Bounusscore;
        TotalText.text = total.ToString();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Cleared before loading, because Gamemanager survives scene changes and would carry
            // them into the next run.
            FindObjectOfType<Gamemanager>().Wining = false;
            FindObjectOfType<Gamemanager>().Losing = false;
            FindObjectOfType<Gamemanager>().Finish();
            SceneManager.LoadScene("Start");
        }
    }
}
