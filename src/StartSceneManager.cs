using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Title screen. Arrows cycle StageSelect through 0 to 3 and Space loads the stage scene.
/// </summary>
public class StartSceneManager : MonoBehaviour
{
    public int StageSelect;
    public Text stageselect;
    void Start()
    {
        stageselect.text = "01";
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            StageSelect--;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            StageSelect++;
        }
        // Wrapping runs after this frame's key press, so the value shown stays within 0 to 3.
        if (StageSelect > 3)
        {
            StageSelect = 0;
        }
        else if (StageSelect < 0)
        {
            StageSelect = 3;
        }


        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The same scene loads whatever StageSelect is.
            SceneManager.LoadScene("Stage1_1Player");
        }  
        stageselect.text = "0"+StageSelect.ToString();
    }
}
