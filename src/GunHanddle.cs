using UnityEngine;

/// <summary>
/// The player's hold on the gun: toggles its zoom and fires it along where the Sniper looks.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public Gun gun;
	public float range = 1000f;

	public void ZoomToggle() {
		gun.Zooming = !gun.Zooming;
	}

	public void Shoot() {
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, range)) {
			Hit_Head head = hit.collider.GetComponent<Hit_Head> ();
			DamageManager body = hit.collider.GetComponent<DamageManager> ();
			if (head != null) {
				head.ApplyDamage ();
			} else if (body != null) {
				body.ApplyDamage (gun.Damage);
			}
		}
	}
}
