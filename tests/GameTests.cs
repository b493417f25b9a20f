/*
 * Plays the game's menu and mission scenes through a scripted host, with one xUnit fact for each
 * feature, acting as a player would: loading a scene, tapping named buttons, moving the mouse
 * axes, pressing Escape and advancing time in fixed thirtieth-of-a-second frames. Each helper that
 * acts also steps one frame, so the scene has reacted before the next assertion. Results are read
 * from which objects can be found, the text of named labels, static counters on game types,
 * PlayerPrefs, and the lines the game writes to the console. Those lines are captured in a buffer
 * for each test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, played through the example's scenes as a player would.
/// </summary>
public class GameTests {

	/// <summary>
	/// Every wait is counted in these steps, so 2.9 seconds is 87 frames and 0.2 seconds is 6.
	/// </summary>
	const float frame = 1 / 30f;
	/// <summary>
	/// xUnit builds a new instance for each fact, so each test reads only the console lines written
	/// during its own run.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	// A fresh start of the player.
	public GameTests () {
		Console.SetOut (output);
		// An earlier test may leave time stopped or audio paused, through the pause menu, game
		// over or the sound toggle, so both are restored first.
		Time.timeScale = 1;
		AudioListener.pause = false;
		Scenes.Register ();
	}

	static void Play (string scene) {
		// One frame runs after the load, so the scene's start-up code has run before the test
		// looks at it.
		Host.Load (scene);
		Host.Frame (frame);
	}

	static void Wait (float seconds) {
		// Rounds the requested time to whole frames, so 0.5 becomes 15 frames and anything under
		// half a frame runs none.
		for (int i = (int)Math.Round (seconds / frame); i > 0; i--)
			Host.Frame (frame);
	}

	static void Tap (string name) {
		// The tap must find its target, and the name is the failure message, so a missing button
		// shows which one it was.
		Assert.True (Host.Tap (name), name);
		Host.Frame (frame);
	}

	/// <summary>
	/// In these tests each Shoot tap with the aim left alone kills one enemy, and each tap gets a
	/// frame of its own.
	/// </summary>
	static void Kill (int enemies) {
		for (int i = 0; i < enemies; i++)
			Tap ("Shoot");
	}

	static void Look (float dx, float dy) {
		Host.SetAxis ("Mouse X", dx);
		Host.SetAxis ("Mouse Y", dy);
		Host.Frame (frame);
	}

	/// <summary>
	/// Escape is held for one frame and released in the next, so the press and the release land in
	/// separate frames.
	/// </summary>
	static void Escape () {
		Host.Press (KeyCode.Escape);
		Host.Frame (frame);
		Host.Release (KeyCode.Escape);
		Host.Frame (frame);
	}

	static bool Showing (string name) {
		// GameObject.Find returns only active objects, so a hidden panel counts as not showing.
		return GameObject.Find (name) != null;
	}

	static string Shown (string name) {
		// A missing label throws here rather than failing an assertion.
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static int Times (string seen, string line) {
		// Counts the output lines that begin with the prefix, so two interstitial requests give 2.
		return seen.Split ('\n').Count (l => l.StartsWith (line));
	}

	[Fact]
	public void MenuPanelsLeadToTheMission () {
		Play ("MainMenu");
		Assert.True (Showing ("MainMenuDialogue"));
		Assert.False (Showing ("LevelSelection") || Showing ("ExitDialogue") || Showing ("LoadingScreen"));
		Tap ("Play");
		Assert.True (Showing ("LevelSelection"));
		// Opening the level list plays a sound and requests an interstitial ad. Both show only as
		// console lines.
		Assert.Contains ("[sound] Reload", output.ToString ());
		Assert.Contains ("[admob] InterstitialAd", output.ToString ());
		Tap ("Back");
		Assert.True (Showing ("MainMenuDialogue"));
		Tap ("Play");
		Tap ("Level");
		Assert.True (Showing ("LoadingScreen"));
		Assert.Contains ("[spinner] Large", output.ToString ());
		// Play ran one frame, so after 2.9 seconds the mission is still absent, and the next 0.2
		// seconds brings it in. The level therefore loads about three seconds after Level is
		// tapped.
		Wait (2.9f);
		Assert.False (Showing ("WaveSequenceManager"));
		Wait (0.2f);
		Assert.True (Showing ("WaveSequenceManager"));
	}

	[Fact]
	public void EscapeOpensTheExitPrompt () {
		Play ("MainMenu");
		Escape ();
		Assert.True (Showing ("ExitDialogue"));
		Assert.False (Showing ("MainMenuDialogue"));
		Tap ("No");
		Assert.True (Showing ("MainMenuDialogue"));
		Escape ();
		Tap ("Yes");
		// Yes ends the application, which the host records in its quit flag.
		Assert.True (Host.quit);
	}

	[Fact]
	public void SoundTogglePausesAudio () {
		Play ("MainMenu");
		Tap ("SoundOn");
		Assert.True (AudioListener.pause);
		Assert.True (Showing ("SoundOff") && !Showing ("SoundOn"));
		Tap ("SoundOff");
		Assert.False (AudioListener.pause);
		Assert.True (Showing ("SoundOn") && !Showing ("SoundOff"));
	}

	[Fact]
	public void ScoreShowsTheSavedCash () {
		Play ("MainMenu");
		Assert.Equal ("" + PlayerPrefs.GetInt ("Cash"), Shown ("Score"));
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 1);
		// One frame is enough for the label to follow the changed pref, and the value is also
		// written to PlayerPrefs.txt as Cash=value.
		Host.Frame (frame);
		Assert.Equal ("" + PlayerPrefs.GetInt ("Cash"), Shown ("Score"));
		Assert.Contains ("Cash=" + PlayerPrefs.GetInt ("Cash"), File.ReadAllText ("PlayerPrefs.txt"));
	}

	[Fact]
	public void FreeCashPaysTwentyOnce () {
		Play ("MainMenu");
		int saved = PlayerPrefs.GetInt ("Cash");
		Tap ("FreeCash");
		// The reward arrives after a short delay, and half a second is enough for it.
		Wait (0.5f);
		Assert.Equal (saved + 20, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void StoreLinksAndShare () {
		Play ("MainMenu");
		Tap ("More");
		Tap ("Rate");
		Tap ("Share");
		string seen = output.ToString ();
		Assert.Contains ("[url] https://play.google.com/store/apps/dev?id=", seen);
		Assert.Contains ("[url] https://play.google.com/store/apps/details?id=", seen);
		// The share text holds a literal backslash followed by n, written in C# as "\\n".
		Assert.Contains ("My Best Score: " + PlayerPrefs.GetInt ("Cash") + "\\n", seen);
		Assert.Contains (" | https://play.google.com/store/apps/details?id=", seen);
	}

	[Fact]
	public void LoadingScreenShowsATipFromTheList () {
		Play ("MainMenu");
		Tap ("Play");
		Tap ("Level");
		Assert.Contains (Shown ("Tip"), GameObject.Find ("Tip").GetComponent<GeneratingRandomtips> ().tips);
	}

	[Fact]
	public void PromoIconChangesEveryThreeSecondsAndOpensItsLink () {
		Play ("MainMenu");
		MultipleINCP promo = GameObject.Find ("Promo").GetComponent<MultipleINCP> ();
		Image icon = promo.GetComponent<Image> ();
		Assert.Same (promo.gameIcons[promo.gameIndex], icon.overrideSprite);
		// Clearing the sprite lets the test see the next swap: it is still null at 2.9 seconds and
		// set again by 3.1 seconds.
		icon.overrideSprite = null;
		Wait (2.9f);
		Assert.Null (icon.overrideSprite);
		Wait (0.2f);
		Assert.Same (promo.gameIcons[promo.gameIndex], icon.overrideSprite);
		Tap ("Promo");
		Assert.Contains ("[url] " + promo.gameLinks[promo.gameIndex], output.ToString ());
	}

	[Fact]
	public void WavesFollowEachOtherUpToTheBoss () {
		Play ("SnowMission");
		// The first label is the wave and the second is killed over wave size. The sizes run 3, 4,
		// 5, 5, 5 and 1, which is 23 in all.
		Assert.Equal ("1 0/3", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Assert.Contains ("[sound] radio", output.ToString ());
		Kill (1);
		Assert.Equal ("1/3", Shown ("EnemyNumber"));
		Kill (2);
		Assert.Equal ("2 0/4", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Assert.True (Showing ("NewWave"));
		Wait (3);
		Assert.False (Showing ("NewWave"));
		Assert.Contains ("[sound] waveChanger", output.ToString ());
		// The last two of wave 2 fall in one frame.
		Kill (2);
		// These shots skip the helper, so both land before a single frame. The wave must still
		// advance only once.
		Host.Tap ("Shoot");
		Host.Tap ("Shoot");
		Host.Frame (frame);
		Assert.Equal ("3 0/5", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Kill (5);
		Assert.Equal ("4 0/5", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Kill (5);
		Assert.Equal ("5 0/5", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Kill (5);
		Assert.Equal ("6 0/1", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Assert.True (Showing ("FinalWave"));
		Kill (1);
		Assert.Equal (":)", GameObject.Find ("WaveSequenceManager").GetComponent<GameStart> ().enemyNumber.text);
	}

	[Fact]
	public void DoorsOpenOnceAtSevenKills () {
		Play ("SnowMission");
		Transform left = GameObject.Find ("LeftDoor").transform, right = GameObject.Find ("RightDoor").transform;
		// Six kills leave the doors shut, the seventh swings them to -90 and 90 degrees, and three
		// more kills change nothing.
		Kill (6);
		Assert.Equal (0, left.eulerAngles.y);
		Kill (1);
		Assert.Equal (-90, left.eulerAngles.y);
		Assert.Equal (90, right.eulerAngles.y);
		Kill (3);
		Assert.Equal (-90, left.eulerAngles.y);
	}

	[Fact]
	public void ShotsKillCountHeadshotsAndMiss () {
		Play ("SnowMission");
		Kill (1);
		Assert.Equal (1, DamageManager.deadEnemies);
		// Each kill earns 10 cash, so one kill gives 10 and two give 20.
		Assert.Equal (10, DeadEnemiesCounter.earnedcash);
		Assert.Equal (0, Hit_Head.Headshot);
		// Raising the aim by 4 puts the next shot on a head, which counts a headshot as well as a
		// kill. A sideways turn of 100 then misses, so the counts stay put.
		Look (0, 4);
		Tap ("Shoot");
		Assert.Equal (2, DamageManager.deadEnemies);
		Assert.Equal (1, Hit_Head.Headshot);
		Look (100, 0);
		Tap ("Shoot");
		Assert.Equal (2, DamageManager.deadEnemies);
		Assert.Equal (20, DeadEnemiesCounter.earnedcash);
	}

	[Fact]
	public void ZoomSlowsTheAimAndAZoomedShotHidesTheScope () {
		Play ("SnowMission");
		Transform sniper = GameObject.Find ("Sniper").transform;
		Look (10, 0);
		// Unzoomed, 10 units of mouse turn the sniper 5.5 degrees, while zoomed, -10 units turn it
		// back only 1 degree, to 4.5.
		Assert.Equal (5.5, sniper.eulerAngles.y, 3);
		Tap ("Zoom");
		Assert.True (Showing ("Scope") && sniper.GetComponent<Gun> ().Zooming);
		Look (-10, 0);
		Assert.Equal (4.5, sniper.eulerAngles.y, 3);
		Tap ("Shoot");
		Assert.False (Showing ("Scope"));
		// Right after a zoomed shot the Zoom button cannot be tapped. After 0.3 seconds the scope
		// returns, and a further tap leaves zoom.
		Assert.False (Host.Tap ("Zoom"));
		Wait (0.3f);
		Assert.True (Showing ("Scope"));
		Tap ("Zoom");
		Assert.False (Showing ("Scope") || sniper.GetComponent<Gun> ().Zooming);
	}

	[Fact]
	public void TheActiveWaveFiresAndFacesThePlayer () {
		Play ("SnowMission");
		Transform bar = GameObject.Find ("HealthBar").transform, enemy = GameObject.Find ("Enemy").transform;
		// No hit lands in the first 1.9 seconds, one has landed by 2.1 seconds and takes 0.15 off
		// the bar, and the enemy has turned to 180 degrees.
		Wait (1.9f);
		Assert.Equal (1, bar.localScale.x);
		Wait (0.2f);
		Assert.Equal (0.85, bar.localScale.x, 3);
		Assert.Equal (180, enemy.eulerAngles.y, 3);
	}

	[Fact]
	public void GameOverBanksTheRunOnceAndRetryResetsTheCounts () {
		Play ("SnowMission");
		Look (0, 4);
		Tap ("Shoot");
		int saved = PlayerPrefs.GetInt ("Cash");
		// With no more kills, 21 seconds of enemy fire end the run. The cash label begins with a
		// space, which gives the double space in the expected text.
		Wait (21);
		Assert.True (Showing ("GameOver"));
		Assert.Equal ("1 1  10", Shown ("Kills") + " " + Shown ("Headshots") + " " + Shown ("Cash"));
		Assert.Equal (saved + 10, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("[admob] InterstitialAd", output.ToString ());
		Tap ("Retry");
		// Retry sets all three static counters back to zero.
		Assert.Equal (0, DamageManager.deadEnemies + Hit_Head.Headshot + DeadEnemiesCounter.earnedcash);
		Assert.Equal ("1 0/3", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void WinBanksTheRunOnceAndOffersRetryAndHome () {
		Play ("SnowMission");
		int saved = PlayerPrefs.GetInt ("Cash");
		// The 23 kills clear every wave, which earns 23 times 10, or 230, cash.
		Kill (23);
		Wait (0.5f);
		Assert.True (Showing ("YouWin"));
		Assert.Equal ("23 0  230", Shown ("Kills") + " " + Shown ("Headshots") + " " + Shown ("Cash"));
		Assert.Equal (saved + 230, PlayerPrefs.GetInt ("Cash"));
		Assert.Contains ("[admob] InterstitialAd", output.ToString ());
		Tap ("Retry");
		Assert.Equal ("1 0/3", Shown ("WaveNumber") + " " + Shown ("EnemyNumber"));
		Kill (23);
		Tap ("Home");
		Assert.True (Showing ("MainMenuDialogue"));
	}

	[Fact]
	public void VideoRefillsHealthForAHundredCash () {
		Play ("SnowMission");
		Button buy = GameObject.Find ("BuyHealth").GetComponent<Button> ();
		Transform bar = GameObject.Find ("HealthBar").transform;
		// The buy button stays off after 9 kills and turns on after 10, once a hit has lowered the
		// bar.
		Kill (9);
		Assert.False (buy.interactable);
		Kill (1);
		Wait (2.1f);
		Assert.True (buy.interactable && bar.localScale.x < 1);
		Tap ("BuyHealth");
		Assert.True (Showing ("AdConfirmation"));
		Assert.Equal (0, Time.timeScale);
		Tap ("Cancel");
		Assert.True (Showing ("HUD") && !Showing ("AdConfirmation"));
		Assert.Equal (1, Time.timeScale);
		Tap ("BuyHealth");
		Tap ("Watch");
		// Watching refills the bar and spends the 100 cash earned from 10 kills, leaving 0.
		Assert.Equal (1, bar.localScale.x);
		Assert.Equal (0, DeadEnemiesCounter.earnedcash);
		Assert.Equal ("Health Refilled ", Shown ("Info"));
		Assert.True (Showing ("HUD") && Time.timeScale == 1);
		Wait (3);
		Assert.Equal ("", Shown ("Info"));
	}

	[Fact]
	public void PauseStopsTimeAndAudioUntilLeft () {
		Play ("SnowMission");
		Kill (1);
		Tap ("Pause");
		Assert.True (Showing ("PauseMenu"));
		// Current is this run's 10 cash, and Total is the saved cash.
		Assert.Equal ("10 " + PlayerPrefs.GetInt ("Cash"), Shown ("Current") + " " + Shown ("Total"));
		Assert.Contains ("[admob] InterstitialAd", output.ToString ());
		Assert.True (Time.timeScale == 0 && AudioListener.pause);
		// Escape while paused leaves the pause menu open.
		Escape ();
		Assert.True (Showing ("PauseMenu"));
		Tap ("Resume");
		Assert.True (Showing ("HUD") && Time.timeScale == 1 && !AudioListener.pause && !iMove.pause);
		Escape ();
		Assert.True (Showing ("PauseMenu"));
		Tap ("Retry");
		Assert.Equal ("0/3", Shown ("EnemyNumber"));
		Assert.True (Time.timeScale == 1 && !AudioListener.pause);
		Tap ("Pause");
		Tap ("Home");
		Assert.True (Showing ("MainMenuDialogue") && Time.timeScale == 1 && !AudioListener.pause);
	}

	[Fact]
	public void OneAdsManagerOfEachKindServesBannerInterstitialAndVideo () {
		Play ("MainMenu");
		Play ("SnowMission");
		// Loading a second scene still leaves exactly one manager of each kind.
		Assert.Single (Host.Objects, o => o.GetComponent<GoogleAdsManager> () != null);
		Assert.Single (Host.Objects, o => o.GetComponent<UnityAdsManager> () != null);
		Assert.True (UnityAdsManager.Instance.isVideoReady);
		GoogleAdsManager.Instance.ShowBanner ();
		GoogleAdsManager.Instance.HideBanner ();
		GoogleAdsManager.Instance.DestroyBanner ();
		GoogleAdsManager.Instance.ShowInterstitial ();
		GoogleAdsManager.Instance.ShowInterstitial ();
		string seen = output.ToString ();
		Assert.True (seen.Contains ("[admob] banner shown") && seen.Contains ("[admob] banner hidden") && seen.Contains ("[admob] banner destroyed"));
		// The scene loads log no interstitial here, so the two calls give exactly two lines.
		Assert.Equal (2, Times (seen, "[admob] InterstitialAd"));
	}
}
