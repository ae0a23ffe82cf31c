/*
 * Shows the remaining lives as three icons. When lives drop below zero, it marks the run as lost
 * and loads the Finish scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class MainSceneManager : MonoBehaviour
{
    public int Life = 3;
    public GameObject Life1;
    public GameObject Life2;
    public GameObject Life3;
    private void Update()
    {
        // Values outside 0 to 3 match no case and leave the icons as they were. Example: Life 2
        // shows icons one and two.
        switch (Life)
        {
            case 3:
                Life1.SetActive(true);
                Life2.SetActive(true);
                Life3.SetActive(true);
                break;
            case 2:
                Life1.SetActive(true);
                Life2.SetActive(true);
                Life3.SetActive(false);
                break;
            case 1:
                Life1.SetActive(true);
                Life2.SetActive(false);
                Life3.SetActive(false);
                break;
            case 0:
                Life1.SetActive(false);
                Life2.SetActive(false);
                Life3.SetActive(false);
                break;
        }

        // At Life 0 play continues with no icons; the next death makes it -1 and ends the run.
        if (Life < 0)
        {
            FindObjectOfType<Gamemanager>().Losing = true;
            SceneChangetoFinish();
        }
    }

    public void SceneChangetoFinish()
    {
        SceneManager.LoadScene("Finish");
    }

 }
