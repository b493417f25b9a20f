using UnityEngine;

/// <summary>
/// Holds this run's earned cash; it is static, so it is reset when the mission starts.
/// </summary>
public class DeadEnemiesCounter : MonoBehaviour {

	public static int earnedcash = 0;

	// Use this for initialization
	void Start () {
		earnedcash = 0;
	}
}
