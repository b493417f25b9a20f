/*
 * In-mission pause menu. Escape, checked only while the mission HUD is up, or the pause button
 * freezes play by setting Time.timeScale to 0, pauses all audio and swaps the HUD for the pause
 * panel. It raises the static isPaused and iMove.pause flags, shows this run's and the banked
 * cash, and asks for an interstitial. Resume reverses each step; home and retry restore time and
 * audio before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MissionMenu : MonoBehaviour
{

    public GameObject PauseMenuDialogue;
    public GameObject MissionMenuDialogue;
    public Gun gunzooming;

    public Text current;
    public Text total;

    public static bool isPaused = false;
	// Use this for initialization
	void Start () {
        // Time scale, audio pause and the static flag are global and survive scene loads, so each
        // run starts from unpaused values.
        AudioListener.pause = false;
        Time.timeScale = 1;
        isPaused = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (MissionMenuDialogue.activeSelf)
        {
            // The mission panel is hidden once paused, so Escape cannot pause a second time.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                clickPause();
            }
        }
     }


    public void clickPause(){
        AudioListener.pause = true;
        MissionMenuDialogue.SetActive(false);
        PauseMenuDialogue.SetActive (true);
        isPaused = true;
        iMove.pause = true;

        current.text = "" + DeadEnemiesCounter.earnedcash;
        total.text = "" + PlayerPrefs.GetInt("Cash");
        
        GoogleAdsManager.Instance.ShowInterstitial();
        Time.timeScale = 0;

    }

    public void clickResumeInPauseMenu(){
        Time.timeScale = 1;
        AudioListener.pause = false;
        PauseMenuDialogue.SetActive(false);
        MissionMenuDialogue.SetActive(true);
        isPaused = false;
        iMove.pause = false;
    }
    public void clickHomeInPauseMenu(){
        // Restored before loading, because a new scene would otherwise start frozen and silent.
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene("MainMenu");
    }
    public void clickRetryInPauseMenu(){
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene("SnowMission");
    }
    
}
