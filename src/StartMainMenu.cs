/*
 * Main menu controller. Start shows only the main panel and pauses no audio. Update shows the
 * persisted "Cash" each frame, opens the exit prompt on Escape, and enables the free-cash button
 * only while a rewarded video is ready. When a video has been watched it adds 20 to Cash and
 * clears the flag. Choosing a level shows the loading screen and a device activity indicator, then
 * loads the mission after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartMainMenu : MonoBehaviour {

    public GameObject exitDialogue;
    public GameObject MainMenuDialogue;
    public GameObject LevelSelection;
    public GameObject LoadingScreen;
    public GameObject soundOnBtn;
    public GameObject soundOffBtn;
	public AudioClip Shootsound;
	public AudioClip Reloadsound;
  	public Button freeCashBtn;
    public Text score;
  

    

    // Use this for initialization
    void Start () {
        // Audio pause is global and persists across scenes; it is cleared so the menu opens with
        // sound.
        AudioListener.pause = false;
        MainMenuDialogue.SetActive(true);
        LevelSelection.SetActive(false);
        exitDialogue.SetActive(false);
        LoadingScreen.SetActive(false);

        // Update enables this once a rewarded video is ready.
        freeCashBtn.interactable = false;
     
    }
	
	// Update is called once per frame
	void Update () {
        // Read every frame, so the label reflects rewards added below in the same frame.
        score.text = PlayerPrefs.GetInt("Cash").ToString();
        if (MainMenuDialogue.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                exitDialogue.SetActive(true);
                MainMenuDialogue.SetActive(false);

            }
        }


        if (UnityAdsManager.Instance.isVideoReady)
        {
            freeCashBtn.interactable = true;
        }
        else {
            freeCashBtn.interactable = false;
        }

        // The same watched flag drives PlayerHealthManager's health purchase; clearing it makes
        // one watch credit 20 once.
        if (UnityAdsManager.Instance.isVideoWatched)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 20);
            UnityAdsManager.Instance.isVideoWatched = false;
        }
    }
    public void clickPlay() {
        MainMenuDialogue.SetActive(false);
        LevelSelection.SetActive(true);
        GetComponent<AudioSource> ().PlayOneShot (Reloadsound);
        GoogleAdsManager.Instance.ShowInterstitial();

    }
    public void clickMore()
    {

        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");

    }


    public void clickShare() {
        // Shares the current Cash total as the score, along with the store page link.
        SocialNetworks.ShareURL("Modern Winter Sniper \nMy Best Score: "+PlayerPrefs.GetInt("Cash")+"\n\nDownload Now For Free!", "https://play.google.com/store/apps/details?id=com.garderel.modern.winter.sniper");
    }
    

    public void clickRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.garderel.modern.winter.sniper");

    }


    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void clickYes() {
        Application.Quit();
    }
    public void clickNo() {
        exitDialogue.SetActive(false);
        MainMenuDialogue.SetActive(true);
    }
    public void clickLevel() {
		GetComponent<AudioSource> ().PlayOneShot (Reloadsound);
        LevelSelection.SetActive(false);
        LoadingScreen.SetActive(true);
        StartCoroutine(showLoadingLevels());

    }
    public void clickBack()
    {
        LevelSelection.SetActive(false);
        MainMenuDialogue.SetActive(true);
		GetComponent<AudioSource> ().PlayOneShot (Reloadsound);



    }
    /// <summary>
    /// Pauses all audio and shows the other toggle button; OnSoundOff undoes both.
    /// </summary>
    public void OnSoundOn() {
        AudioListener.pause = true;
        soundOffBtn.SetActive(true);
        soundOnBtn.SetActive(false);
    }
    public void OnSoundOff() {
        AudioListener.pause = false;
        soundOffBtn.SetActive(false);
        soundOnBtn.SetActive(true);
    }
    public void clickFreeCash(){
        UnityAdsManager.Instance.ShowUnityRewardedVideoAd();
    }

    /// <summary>
    /// The activity indicator runs during a fixed 3-second wait, not while the scene actually
    /// loads.
    /// </summary>
    IEnumerator showLoadingLevels() {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("SnowMission");

    }
}
