using UnityEngine;

/// <summary>
/// An enemy's health; at zero the enemy dies once, counts a kill and earns this run's cash.
/// </summary>
public class DamageManager : MonoBehaviour {

	public static int deadEnemies = 0;
	public int HP = 100;

	public void ApplyDamage(int damage) {
		HP -= damage;
		if (HP <= 0 && gameObject.activeSelf) {
			deadEnemies++;
			DeadEnemiesCounter.earnedcash += 10;
			gameObject.SetActive (false);
		}
	}
}
