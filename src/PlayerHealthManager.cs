/*
 * Tracks player health and ends the run. Each hit takes 5 health and rescales the bar's x to the
 * health fraction, clamped to 0–1. Update watches for a zero-width bar (game over) or 23 dead
 * enemies (win). Either end shows kills, headshots and earned cash, adds the earned cash to the
 * persisted "Cash" total and requests an interstitial. Health can also be bought back: with at
 * least 100 earned cash and a rewarded video ready, the buy button opens a confirmation that
 * freezes time. A watched video refills health, charges 100 and resumes play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerHealthManager : MonoBehaviour {

    public float cur_Health;
    public float max_Health = 100;
    public GameObject HealthBar;

    public GameObject MissionDialogue;
    public GameObject GameOverDialogue;
    public GameObject AdConfirmationdialogue;
    public GameObject YouWinDialogue;

    public Button zoomButton;
    public GameObject scope;

    /// <summary>
    /// Health as a 0–1 fraction before clamping; it drops below 0 if hits continue past empty.
    /// </summary>
    public float calc_Health;

    public Gun gunzooming;
    public GunHanddle gun;

    public Text EKText;
    public Text HeadshotText;
    public Text EarnedCashText;

    public Text WinEKText;
    public Text WinHeadshotText;
    public Text WinEarnedCashText;

    /// <summary>
    /// Guards both end dialogs so earned cash is banked only once per run.
    /// </summary>
    private bool isGameOver;

    public Button buyEnabledButton;
    public Text Info;
    public bool showaddOnce;

    // Use this for initialization
    void Start () {
        // Headshot is static, so it is zeroed for each run.
        Hit_Head.Headshot = 0;
        isGameOver = false;
        GameOverDialogue.SetActive(false);
        AdConfirmationdialogue.SetActive(false);
        YouWinDialogue.SetActive(false);
        MissionDialogue.SetActive(true);
        cur_Health = max_Health;


        showaddOnce = false;
        buyEnabledButton.interactable = false;
    }
	
	// Update is called once per frame
	void Update () {
        checkGameOverDialogue();

        if (DeadEnemiesCounter.earnedcash >= 100 && UnityAdsManager.Instance.isVideoReady)
        {
            buyEnabledButton.interactable = true;
        }
        else {
			buyEnabledButton.interactable = false;
        }

        if (DamageManager.deadEnemies >= 23 & !isGameOver) {
            showYouWinDialogue();
        }
        // Handles the rewarded-video flag: time frozen by clickBuyHealth resumes, the bar and
        // health refill, 100 cash is charged to match the gate above, and the flag is cleared so
        // one watch pays out once.
        if (UnityAdsManager.Instance.isVideoWatched){
            Time.timeScale = 1;
            StartCoroutine(healthFilled());
            // The bar is reset directly because setHealthBar is not called on this path.
            HealthBar.transform.localScale = new Vector3 (1f, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
            DeadEnemiesCounter.earnedcash -= 100;
            cur_Health = max_Health;
            AdConfirmationdialogue.SetActive(false);
             MissionDialogue.SetActive(true);
            UnityAdsManager.Instance.isVideoWatched = false;


        }
       
    }
    public void decreaseHealth() {
        // With max 100, twenty hits bring health to 0, the fraction to 0 and the bar width to 0,
        // which triggers game over on the next frame.
        cur_Health -= 5;
        calc_Health = cur_Health / max_Health;
        setHealthBar(calc_Health);
    }
    public void setHealthBar(float myHealth) {
        // The clamp makes any health at or below zero give a width of exactly 0, which
        // checkGameOverDialogue compares with ==.
        HealthBar.transform.localScale = new Vector3(Mathf.Clamp(myHealth, 0f, 1f), HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
    }

    public void clickZoomButton(){
        gun.ZoomToggle();
        // Keeps the scope overlay in step with the gun's zoom toggle.
        if (scope.activeSelf)
        {
            scope.SetActive(false);
        }
        else
        {
            scope.SetActive(true);
        }

    }
    public void clickshootbutton(){

        gun.Shoot();
        // Zoomed shots briefly drop the scope and lock the zoom button (see shootingDelay).
        if (gunzooming.Zooming)
        {
            StartCoroutine(shootingDelay());

        }
    }

    public void checkGameOverDialogue() {
        
        if(HealthBar.transform.localScale.x == 0 && !isGameOver) {
            gunzooming.Zooming = false;
            MissionDialogue.SetActive (false);
            GameOverDialogue.SetActive (true);
            EKText.text = DamageManager.deadEnemies.ToString();
            HeadshotText.text = "" + Hit_Head.Headshot;
            EarnedCashText.text = " " + DeadEnemiesCounter.earnedcash;
            // Adds this run's earnings to the persisted total.
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + DeadEnemiesCounter.earnedcash);

            AudioListener.pause = true;
            GoogleAdsManager.Instance.ShowInterstitial();
            isGameOver = true;
            // Frozen here; the retry and home buttons restore time scale and audio before loading.
            Time.timeScale = 0;


        }
    }
    public void clickRetryGameOver(){
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene("SnowMission");
    }
    public void clickHomeGameOver(){
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene("MainMenu");
    }
    public void clickBuyHealth(){
        AdConfirmationdialogue.SetActive(true);
        MissionDialogue.SetActive(false);

        // Stays frozen until clickCancel or a watched video sets time scale back to 1.
        Time.timeScale = 0;
    }
    public void clickWatchVideo(){
        UnityAdsManager.Instance.ShowUnityRewardedVideoAd();
    }
    public void clickCancel(){
        Time.timeScale = 1;
        AdConfirmationdialogue.SetActive(false);
        MissionDialogue.SetActive(true);
    }
    IEnumerator shootingDelay()
    {
        scope.SetActive(false);
        zoomButton.interactable = false;
        // 0.3 seconds of scaled time, so the scope stays hidden while time is frozen.
        yield return new WaitForSeconds(0.3f);
        scope.SetActive(true);
        zoomButton.interactable = true;
    }
    IEnumerator healthFilled(){
        Info.text = "Health Refilled ";
        // Runs because time scale was set to 1 just before this coroutine started.
        yield return new WaitForSeconds(3f);
        Info.text = "";

    }
    /// <summary>
    /// Unlike game over, this neither freezes time nor pauses audio; isGameOver stops Update from
    /// calling it again.
    /// </summary>
    public void showYouWinDialogue(){
        YouWinDialogue.SetActive(true);
        MissionDialogue.SetActive(false);
        WinEKText.text = DamageManager.deadEnemies.ToString();
        WinHeadshotText.text = "" + Hit_Head.Headshot;

        WinEarnedCashText.text = " " + DeadEnemiesCounter.earnedcash;
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + DeadEnemiesCounter.earnedcash);
        GoogleAdsManager.Instance.ShowInterstitial();
        isGameOver = true;

    }
}
