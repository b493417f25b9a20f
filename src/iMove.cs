using UnityEngine;

/// <summary>
/// An enemy soldier of the active wave: fires at the player every fireRate seconds of game time, so
/// it holds fire while time stands still.
/// </summary>
public class iMove : MonoBehaviour {

	public static bool isRunning;
	public static bool pause;

	public bool isFiring;
	public float fireRate = 2f;
	public PlayerHealthManager playerHealth;

	private float nextFire;

	// Use this for initialization
	void Start () {
		nextFire = fireRate;
	}

	// Update is called once per frame
	void Update () {
		nextFire -= Time.deltaTime;
		if (nextFire <= 0) {
			isFiring = true;
			playerHealth.decreaseHealth ();
			nextFire = fireRate;
		}
	}
}
