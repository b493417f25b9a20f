using UnityEngine;

/// <summary>
/// On an enemy's head collider: a hit counts a headshot and kills the enemy the head belongs to.
/// </summary>
public class Hit_Head : MonoBehaviour {

	public static int Headshot = 0;
	public DamageManager damageManager;

	public void ApplyDamage() {
		Headshot++;
		damageManager.ApplyDamage (damageManager.HP);
	}
}
