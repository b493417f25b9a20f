/*
 * Runs the mission's wave sequence off the shared static kill counter DamageManager.deadEnemies.
 * Start zeroes that counter, enables only Wave1 and sets the HUD to wave "1" and "0/3". Update
 * calls checkWave every frame, which turns the running total into a per-wave "killed/size" label.
 * At the cumulative totals 3, 7, 12, 17 and 22 it swaps the active wave object and starts a
 * coroutine that shows a banner for three seconds before playing a sound. Wave sizes are 3, 4, 5,
 * 5 and 5, then one boss, for 23 kills in all.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GameStart : MonoBehaviour {

	public GameObject Wave1;
	public GameObject Wave2;
	public GameObject Wave3;
	public GameObject Wave4;
	public GameObject Wave5;
	public GameObject Boss;
	public Text wavenumber;
	public Text enemyNumber;


	/// <summary>
	/// OpeningDoor opens its doors only while this is false; this class only ever sets it false, at
	/// the change from wave two to wave three.
	/// </summary>
	public bool isopen = false;
	public bool islifted = false;




	public AudioClip radio;
	public AudioClip waveChanger;

	/// <summary>
	/// Goes true at each wave change and false one kill before the next change, for example true at
	/// 3 kills and false at 6; after the boss starts it stays true.
	/// </summary>
	public bool WaveChangeMusic;

	public GameObject newWaveImage;
	public GameObject finalWaveImage;

	// Use this for initialization
	void Start () {

		
		// The counter is static, so it outlives scene loads such as a retry reloading the mission;
		// without this reset a new run would start from the last run's total.
		DamageManager.deadEnemies = 0;
		GetComponent<AudioSource>().PlayOneShot(radio);
		iMove.isRunning = false;
		// Only the current wave may be active, because checkWave keys each change on the ending
		// wave's activeSelf.
		Wave1.SetActive (true);
		Wave2.SetActive (false);
		Wave3.SetActive (false);
		Wave4.SetActive (false);
		Wave5.SetActive (false);
		Boss.SetActive (false);

		WaveChangeMusic = false;
		newWaveImage.SetActive (false);
		finalWaveImage.SetActive (false);

		Debug.Log ("Wave 1 is currently Active");

		wavenumber.text = "1";
		// Denominator 3 is the size of wave one, whose last kill (total 3) triggers the first
		// change.
		enemyNumber.text = "0/3";
	}

	/// <summary>
	/// Runs every frame, so each branch keys on the exact running total, e.g. 7 dead means waves
	/// one and two are cleared (3 + 4). A wave change fires once, while the wave it ends is still
	/// active, so it also fires when two kills land in one frame.
	/// </summary>
	void checkWave() {
		if (DamageManager.deadEnemies == 1) {
			enemyNumber.text = "1/3";
		} else if (DamageManager.deadEnemies == 2) {
			enemyNumber.text = "2/3";
		} else if (DamageManager.deadEnemies == 3 && Wave1.activeSelf) {
			// Cleared at every wave change, as in Start.
			iMove.isRunning = false;
			Wave1.SetActive (false);
			Wave2.SetActive (true);
			wavenumber.text = "2";
			enemyNumber.text = "0/4";
			StartCoroutine (waveChangerSound ());
			WaveChangeMusic = true;
		} else if (DamageManager.deadEnemies == 4) {
			enemyNumber.text = "1/4";
		} else if (DamageManager.deadEnemies == 5) {
			enemyNumber.text = "2/4";
		} else if (DamageManager.deadEnemies == 6) {
			enemyNumber.text = "3/4";
			// Cleared one kill before wave two ends, ready for the next change to set it again.
			WaveChangeMusic = false;

		} else if (DamageManager.deadEnemies == 7 && Wave2.activeSelf) {
			// Resets the door flag as wave three begins, the same total (7) at which OpeningDoor
			// starts checking.
			isopen = false;


			iMove.isRunning = false;
			Wave2.SetActive (false);
			Wave3.SetActive (true);
			wavenumber.text = "3";
			enemyNumber.text = "0/5";
			Debug.Log ("Wave 3 is active");
			StartCoroutine (waveChangerSound ());
			WaveChangeMusic = true;
		}
		////wave3
		else if (DamageManager.deadEnemies == 8) {
			enemyNumber.text = "1/5";
		} else if (DamageManager.deadEnemies == 9) {
			enemyNumber.text = "2/5";
		} else if (DamageManager.deadEnemies == 10) {
			enemyNumber.text = "3/5";
		} else if (DamageManager.deadEnemies == 11) {
			enemyNumber.text = "4/5";
			WaveChangeMusic = false;
		} else if (DamageManager.deadEnemies == 12 && Wave3.activeSelf) {
			iMove.isRunning = false;
			Wave3.SetActive (false);
			Wave4.SetActive (true);
			wavenumber.text = "4";
			enemyNumber.text = "0/5";
			Debug.Log ("Wave 4 is active");
			StartCoroutine (waveChangerSound ());
			WaveChangeMusic = true;
		}
		///wave4
		else if (DamageManager.deadEnemies == 13) {
			enemyNumber.text = "1/5";
		} else if (DamageManager.deadEnemies == 14) {
			enemyNumber.text = "2/5";
		} else if (DamageManager.deadEnemies == 15) {
			enemyNumber.text = "3/5";
		} else if (DamageManager.deadEnemies == 16) {
			enemyNumber.text = "4/5";
			WaveChangeMusic = false;
		} else if (DamageManager.deadEnemies == 17 && Wave4.activeSelf) {
			iMove.isRunning = false;
			Wave4.SetActive (false);
			Wave5.SetActive (true);
			wavenumber.text = "5";
			enemyNumber.text = "0/5";
			Debug.Log ("Wave 5 is active");
			StartCoroutine (waveChangerSound ());
			WaveChangeMusic = true;
		}
		///wave5
		else if (DamageManager.deadEnemies == 18) {
			enemyNumber.text = "1/5";
		} else if (DamageManager.deadEnemies == 19) {
			enemyNumber.text = "2/5";
		} else if (DamageManager.deadEnemies == 20) {
			enemyNumber.text = "3/5";
		} else if (DamageManager.deadEnemies == 21) {
			enemyNumber.text = "4/5";
			WaveChangeMusic = false;
		} else if (DamageManager.deadEnemies == 22 && Wave5.activeSelf) {
			iMove.isRunning = false;
			Wave5.SetActive (false);
			Boss.SetActive (true);
			wavenumber.text = "6";
			enemyNumber.text = "0/1";
			Debug.Log ("Boss is active");
			StartCoroutine (bossChangerSound ());
			WaveChangeMusic = true;
		}

		// A separate if, not part of the chain: 23 is 22 plus the boss, the same total
		// PlayerHealthManager treats as a win.
		if (DamageManager.deadEnemies == 23) {
			enemyNumber.text = ":)";
		} 





	}


	// Update is called once per frame
	void Update () {
		checkWave ();

	}


	/// <summary>
	/// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the banner stays up and the
	/// sound waits.
	/// </summary>
	IEnumerator waveChangerSound(){

		newWaveImage.SetActive (true);
		yield return new WaitForSeconds (3f);
		GetComponent<AudioSource> ().PlayOneShot (waveChanger);
		newWaveImage.SetActive (false);
	}
	/// <summary>
	/// Same timing as waveChangerSound but shows finalWaveImage; it plays the same waveChanger
	/// clip.
	/// </summary>
	IEnumerator bossChangerSound(){
		
		finalWaveImage.SetActive (true);
		yield return new WaitForSeconds (3f);
		GetComponent<AudioSource> ().PlayOneShot (waveChanger);
		finalWaveImage.SetActive (false);
	}
}
