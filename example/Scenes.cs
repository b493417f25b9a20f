/*
 * Each builder runs inside Host.Load, after the last scene's unkept objects are gone and before
 * Awake and Start. It creates objects through Make and wires the scripts' public fields and button
 * listeners directly. Names matter: the example taps buttons by name, and GameObject.Find gives
 * the first active object of that name in creation order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for the scenes "MainMenu" and "SnowMission": builds just the objects and links
/// that the scripts use, in the states the scene files would hold. Sprites and clips are blank named
/// placeholders.
/// </summary>
public static class Scenes {

	public static void Register () {
		// Must run before Host.Load, whose dictionary lookup throws on a scene name that was never
		// registered.
		Host.Register ("MainMenu", BuildMainMenu);
		Host.Register ("SnowMission", BuildSnowMission);
	}

	static GameObject Make (string name, GameObject parent, bool active = true) {
		GameObject made = new GameObject (name);
		made.transform.parent = parent == null ? null : parent.transform;
		// This sets only the object's own flag; a child of an inactive parent still counts as
		// hidden.
		made.SetActive (active);
		return made;
	}

	static Text Label (string name, GameObject parent) {
		return Make (name, parent).AddComponent<Text> ();
	}

	static Button Tappable (string name, GameObject parent, Action onClick) {
		Button button = Make (name, parent).AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		return button;
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	// AdMob's public test units.
	static void AdsManagers () {
		GoogleAdsManager google = Make ("GoogleAdsManager", null).AddComponent<GoogleAdsManager> ();
		google.AndroidBannerID = "ca-app-pub-3940256099942544/6300978111";
		google.AndroidInterstitialID = "ca-app-pub-3940256099942544/1033173712";
		// UnityAdsManager's Awake keeps the first instance across scene loads and destroys the
		// copy that each later build makes.
		Make ("UnityAdsManager", null).AddComponent<UnityAdsManager> ().gameId = "1234567";
	}

	static void BuildMainMenu () {
		GameObject holder = Make ("MainMenu", null);
		StartMainMenu menu = holder.AddComponent<StartMainMenu> ();
		holder.AddComponent<AudioSource> ();
		menu.Reloadsound = Clip ("Reload");
		menu.Shootsound = Clip ("Shoot");
		AdsManagers ();

		GameObject canvas = Make ("Canvas", null);
		GameObject main = menu.MainMenuDialogue = Make ("MainMenuDialogue", canvas);
		Tappable ("Play", main, menu.clickPlay);
		Tappable ("More", main, menu.clickMore);
		Tappable ("Share", main, menu.clickShare);
		Tappable ("Rate", main, menu.clickRate);
		menu.freeCashBtn = Tappable ("FreeCash", main, menu.clickFreeCash);
		menu.soundOnBtn = Tappable ("SoundOn", main, menu.OnSoundOn).gameObject;
		menu.soundOffBtn = Tappable ("SoundOff", main, menu.OnSoundOff).gameObject;
		// SoundOff starts hidden, so at first only SoundOn of the pair shows and can be tapped.
		menu.soundOffBtn.SetActive (false);
		GameObject promo = Make ("Promo", main);
		promo.AddComponent<Image> ();
		MultipleINCP incp = promo.AddComponent<MultipleINCP> ();
		// Image, MultipleINCP and Button share one object, so the Button's image property finds
		// this Image, and PrintScreen prints its overrideSprite name when one is set.
		incp.btnIAP = promo.AddComponent<Button> ();
		incp.btnIAP.onClick.AddListener (incp.InAppPromotion);
		incp.gameIcons = new[] { new Sprite { name = "icon0" }, new Sprite { name = "icon1" }, new Sprite { name = "icon2" } };
		incp.gameLinks = new[] { "https://example.com/game0", "https://example.com/game1", "https://example.com/game2" };
		menu.score = Label ("Score", main);

		menu.LevelSelection = Make ("LevelSelection", canvas);
		Tappable ("Level", menu.LevelSelection, menu.clickLevel);
		Tappable ("Back", menu.LevelSelection, menu.clickBack);
		menu.exitDialogue = Make ("ExitDialogue", canvas);
		Tappable ("Yes", menu.exitDialogue, menu.clickYes);
		Tappable ("No", menu.exitDialogue, menu.clickNo);
		menu.LoadingScreen = Make ("LoadingScreen", canvas);
		Text tip = Label ("Tip", menu.LoadingScreen);
		GeneratingRandomtips tips = tip.gameObject.AddComponent<GeneratingRandomtips> ();
		tips.info = tip;
		tips.tips = new[] { "Aim for the head.", "Zoom slows your aim.", "Watch a video to refill your health." };
	}

	static void BuildSnowMission () {
		// MouseLockMap2, Gun and GunHanddle share the Sniper's one transform, so the rotation fed
		// by the look command turns the same forward that Shoot casts along.
		GameObject sniper = Make ("Sniper", null);
		sniper.AddComponent<MouseLockMap2> ();
		Gun gun = sniper.AddComponent<Gun> ();
		GunHanddle handdle = sniper.AddComponent<GunHanddle> ();
		handdle.gun = gun;
		sniper.AddComponent<Zooming> ().gunZooming = gun;

		PlayerHealthManager player = Make ("PlayerHealthManager", null).AddComponent<PlayerHealthManager> ();
		MissionMenu pausing = Make ("MissionMenu", null).AddComponent<MissionMenu> ();
		testingRetry retry = Make ("testingRetry", null).AddComponent<testingRetry> ();
		// One Gun is shared by PlayerHealthManager, MissionMenu and Zooming, while
		// PlayerHealthManager also gets the GunHanddle, which toggles the zoom and shoots.
		player.gunzooming = pausing.gunzooming = gun;
		player.gun = handdle;

		GameObject sequence = Make ("WaveSequenceManager", null);
		GameStart game = sequence.AddComponent<GameStart> ();
		sequence.AddComponent<AudioSource> ();
		game.radio = Clip ("radio");
		game.waveChanger = Clip ("waveChanger");
		// Each wave's enemies stand in a line straight ahead of the Sniper, heads above their bodies.
		GameObject[] waves = new GameObject[6];
		// That is 3+4+5+5+5+1 = 23 enemies; only Wave1 is made active, and the other five waves
		// start inactive.
		int[] sizes = { 3, 4, 5, 5, 5, 1 };
		for (int w = 0; w < waves.Length; w++) {
			waves[w] = Make (w < 5 ? "Wave" + (w + 1) : "Boss", null, w == 0);
			for (int i = 0; i < sizes[w]; i++) {
				GameObject enemy = Make ("Enemy", waves[w]);
				enemy.transform.position = new Vector3 (0, 0, 20 + 2 * i);
				DamageManager body = enemy.AddComponent<DamageManager> ();
				enemy.AddComponent<iMove> ().playerHealth = player;
				enemy.AddComponent<LookingAt> ().target = sniper.transform;
				enemy.AddComponent<SphereCollider> ().radius = 0.5f;
				GameObject head = Make ("Head", enemy);
				// A head sits 0.8 above its body's centre with radius 0.25, clear of the body's
				// 0.5 sphere. A level shot from the origin therefore hits a body, and a headshot
				// at 20 needs a pitch of about atan(0.8/20) ≈ 2.3° up, or about 4.2 Mouse Y units
				// at sensitivity 0.55.
				head.transform.position = new Vector3 (0, 0.8f, 20 + 2 * i);
				head.AddComponent<Hit_Head> ().damageManager = body;
				head.AddComponent<SphereCollider> ().radius = 0.25f;
			}
		}
		game.Wave1 = waves[0];
		game.Wave2 = waves[1];
		game.Wave3 = waves[2];
		game.Wave4 = waves[3];
		game.Wave5 = waves[4];
		game.Boss = waves[5];

		OpeningDoor doors = Make ("Doors", null).AddComponent<OpeningDoor> ();
		doors.leftDoor = Make ("LeftDoor", null).transform;
		doors.rightDoor = Make ("RightDoor", null).transform;
		Make ("DeadEnemiesCounter", null).AddComponent<DeadEnemiesCounter> ();
		AdsManagers ();

		GameObject canvas = Make ("Canvas", null);
		// Both scripts hold this same object, so either one showing or hiding it affects the
		// other.
		GameObject hud = player.MissionDialogue = pausing.MissionMenuDialogue = Make ("HUD", canvas);
		player.HealthBar = Make ("HealthBar", hud);
		game.wavenumber = Label ("WaveNumber", hud);
		game.enemyNumber = Label ("EnemyNumber", hud);
		player.Info = Label ("Info", hud);
		game.newWaveImage = Make ("NewWave", hud);
		game.finalWaveImage = Make ("FinalWave", hud);
		player.scope = Make ("Scope", hud, false);
		player.zoomButton = Tappable ("Zoom", hud, player.clickZoomButton);
		Tappable ("Shoot", hud, player.clickshootbutton);
		Tappable ("Pause", hud, pausing.clickPause);
		player.buyEnabledButton = Tappable ("BuyHealth", hud, player.clickBuyHealth);

		// The pause menu and the HUD's Scope start hidden; GameOver, AdConfirmation and YouWin are
		// built active.
		GameObject pause = pausing.PauseMenuDialogue = Make ("PauseMenu", canvas, false);
		pausing.current = Label ("Current", pause);
		pausing.total = Label ("Total", pause);
		Tappable ("Resume", pause, pausing.clickResumeInPauseMenu);
		Tappable ("Home", pause, pausing.clickHomeInPauseMenu);
		Tappable ("Retry", pause, pausing.clickRetryInPauseMenu);

		GameObject over = player.GameOverDialogue = Make ("GameOver", canvas);
		player.EKText = Label ("Kills", over);
		player.HeadshotText = Label ("Headshots", over);
		player.EarnedCashText = Label ("Cash", over);
		// The Retry and Home buttons share names with the pause menu's. A tap by name reaches the
		// first active one in creation order: PauseMenu's, then GameOver's, then YouWin's.
		// YouWin's Retry calls testingRetry rather than PlayerHealthManager.
		Tappable ("Retry", over, player.clickRetryGameOver);
		Tappable ("Home", over, player.clickHomeGameOver);

		GameObject offer = player.AdConfirmationdialogue = Make ("AdConfirmation", canvas);
		Tappable ("Watch", offer, player.clickWatchVideo);
		Tappable ("Cancel", offer, player.clickCancel);

		GameObject win = player.YouWinDialogue = Make ("YouWin", canvas);
		player.WinEKText = Label ("Kills", win);
		player.WinHeadshotText = Label ("Headshots", win);
		player.WinEarnedCashText = Label ("Cash", win);
		Tappable ("Retry", win, retry.onRetry);
		Tappable ("Home", win, player.clickHomeGameOver);
	}
}
